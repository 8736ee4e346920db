/*
 * Button handlers for a settings panel, wired to the shared Engine instance. Tilt and pan clicks
 * step angles and flag the change, texture and model clicks set static names on Engine, and
 * connect saves the typed address before starting communication. One flag tracks whether the
 * connection controls were last shown.
 */
namespace PeldaFen
{
    using UnityEngine;
    using UnityEngine.UI;
    public class Settings : MonoBehaviour
    {
        public InputField inputField;
        public Button connectButton;
        /// <summary>
        /// Starts false, so the first settings click shows the controls. Each click then flips it.
        /// </summary>
        private bool visibilityToggle;
        private void Start() {
        }
        private void Update() {
        }
        public void tiltButtonClick() {
            // Adds 10 with no wrap here, so three clicks from 0 give 30.
            Engine.Instance.TiltDegrees += 10;
            Engine.Instance.PositionChanged = true;
        }
        public void panButtonClick() {
            Engine.Instance.PanDegrees += 10;
            Engine.Instance.PositionChanged = true;
        }
        public void changeTextureNAButtonClick() {
            Engine.ChangeTextureName = "avery";
        }
        public void changeTextureButtonClick() {
            Engine.ChangeTextureName = "obama";
        }
        public void changeModelButtonClick() {
            Engine.ChangeModelName = "rowan";
        }
        public void connectButtonClick() {
            // Saved before connecting so the address persists even if the connection attempt
            // fails.
            PlayerPrefs.SetString("IPADDRESS", this.inputField.text);
            Engine.Instance.ComService.StartCommunication(this.inputField.text);
        }
        private void HideConnectionControls() {
            this.inputField.gameObject.SetActive(false);
            this.connectButton.gameObject.SetActive(false);
        }
        public void settingsButtonClick() {
            // True means this toggle last showed the controls, so this click hides them.
            if (visibilityToggle == true) {
                HideConnectionControls();
            } else {
                this.inputField.gameObject.SetActive(true);
                this.connectButton.gameObject.SetActive(true);
            }
            visibilityToggle = !visibilityToggle;
        }
    }
}
