/*
 * Builds the player's scene in code and describes it as text. Build makes each root object
 * inactive, adds its components and wires their public fields, then activates every root at the
 * end, so each script wakes with its fields already set. Show later finds the objects again by the
 * names given here and lists what a viewer would see: the face shapes and textures, the lit LEDs,
 * the neck and head angles, the status colour, the connection controls, the key light, the camera
 * and the projection surface's uv2.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

namespace PeldaFen.Player
{
    /// <summary>
    /// Builds in code the scene that a Unity scene file would hold: every object and public field
    /// the scripts expect. Objects are made inactive, wired, then activated so that each Awake sees
    /// its fields set, as when Unity loads a scene.
    /// </summary>
    public static class Scene
    {
        /// <summary>
        /// Names of public Settings methods, each wired to a button of its own below.
        /// </summary>
        static readonly string[] SettingsButtons =
        {
            "tiltButtonClick", "panButtonClick", "changeTextureNAButtonClick", "changeTextureButtonClick",
            "changeModelButtonClick", "settingsButtonClick"
        };

        public static void Build()
        {
            // The status image is made first so that it can be handed to the Engine below.
            var status = Make("ConnectionStatus", null);
            status.AddComponent<Image>();

            var engineObject = Make("Engine", null);
            var engine = engineObject.AddComponent<Engine>();
            engine.ComService = Make("CommunicationService", engineObject.transform).AddComponent<CommunicationService>();
            engine.ConnectedImage = status.GetComponent<Image>();

            var settingsObject = Make("Settings", null);
            var settings = settingsObject.AddComponent<Settings>();
            settings.inputField = Make("InputField", settingsObject.transform).AddComponent<InputField>();
            // The address the connect button uses until another is typed.
            settings.inputField.text = "localhost";
            // The connect button calls Settings.connectButtonClick directly, with no reflection.
            settings.connectButton = Make("ConnectButton", settingsObject.transform).AddComponent<Button>();
            settings.connectButton.onClick.AddListener(settings.connectButtonClick);
            // Only the roots are activated at the end, so these two stay inactive; GameObject.Find
            // skips inactive objects, so "type" and Show report them as hidden until something
            // activates them.
            settings.inputField.gameObject.SetActive(false);
            settings.connectButton.gameObject.SetActive(false);
            foreach (var method in SettingsButtons)
            {
                // Drops the first letter and the trailing "ButtonClick", then puts back the first
                // letter upper-cased: "tiltButtonClick" has 15 characters, Substring(1, 3) gives
                // "ilt", and the result is "TiltButton".
                var button = Make(char.ToUpper(method[0]) + method.Substring(1, method.Length - 12) + "Button", settingsObject.transform).AddComponent<Button>();
                // Each lambda captures its own method name and calls that public, parameterless
                // method on settings by reflection.
                button.onClick.AddListener(() => typeof(Settings).GetMethod(method).Invoke(settings, null));
            }

            var head = Make("Head", null);
            // This collider also becomes the LED strip's position collider below.
            var headCollider = head.AddComponent<SphereCollider>();
            headCollider.radius = 0.15f;
            foreach (var face in new[] { "bertil", "rowan" })
            {
                // Show looks the faces up under Head by exactly these names.
                var renderer = Make(face, head.transform).AddComponent<SkinnedMeshRenderer>();
                renderer.sharedMesh = Cube(0.1f);
                // Reads the face's texture list from the models folder and keeps the last
                // tab-separated field of each line as a material name, skipping empty ones. Each
                // material starts with a 1x1 texture named "default".
                renderer.sharedMaterials = File.ReadAllLines(ModelsFolder + face + "/" + AppConstants.TexturesListFile)
                    .Select(line => line.Split('\t').Last()).Where(key => key != "")
                    .Select(key => new Material(Shader.Find("Standard")) { name = key, mainTexture = new Texture2D(1, 1) { name = "default" } })
                    .ToArray();
            }

            var managerObject = Make("BlendShapeManager", null);
            managerObject.AddComponent<BlendShapeManager>();

            var robot = Make(AppConstants.RobotName, null);
            robot.AddComponent<OldRobotController>();
            // Show reads this chain, NeckController/Fillet27/HeadController, to print the neck and
            // head angles.
            Make("HeadController", Make("Fillet27", Make("NeckController", robot.transform).transform).transform);

            var strip = Make("LedStrip", null);
            var leds = strip.AddComponent<LedStripController>();
            // A single Led child, used both as the strip's LED instance and as a child that Show
            // reads a Light colour from.
            var led = Make("Led", strip.transform);
            led.transform.position = new Vector3(0.3f, 0.05f, 0f);
            led.AddComponent<Light>();
            led.AddComponent<LensFlare>();
            Make("LedMesh", led.transform).AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material(Shader.Find("Unlit")) { name = "Led" } };
            leds.LedInstance = led;
            leds.PositionCollider = headCollider;

            var projector = Make("Projector", null);
            projector.transform.position = new Vector3(0f, 0f, -2f);
            var surface = Make("ProjectionSurface", null);
            surface.AddComponent<MeshFilter>().mesh = Cube(0.5f);
            // The surface is a cube with a half-size of 0.5, seen from a projector camera two
            // units back along z.
            surface.AddComponent<ProjectionMapping>().Projector = projector.AddComponent<Camera>();

            var qualityObject = Make("QualityManager", null);
            var quality = qualityObject.AddComponent<QualityManager>();
            var keyLight = Make("KeyLight", null);
            quality.KeyLight = keyLight.AddComponent<Light>();
            quality.KeyLight.shadows = LightShadows.Soft;
            quality.fps = qualityObject.AddComponent<FPSCounter>();

            var cameraObject = Make("Main Camera", null);
            // The tag lets Camera.main find this camera in Show.
            cameraObject.tag = "MainCamera";
            cameraObject.transform.position = new Vector3(0f, 0f, -1f);
            cameraObject.AddComponent<Camera>();
            var orbit = cameraObject.AddComponent<UBER_MouseOrbit_DynamicDistance>();
            orbit.target = head;
            orbit.targetFocus = head.transform;

            // Lists every object that Make created without a parent; activating them last is what
            // runs their scripts' Awake with the fields above already set.
            foreach (var root in new[] { status, engineObject, settingsObject, head, managerObject, robot, strip, projector, surface, qualityObject, keyLight, cameraObject })
                root.SetActive(true);
        }

        // The models folder that BlendShapeManager reads, two folders above the program's folder.
        static string ModelsFolder
        {
            // The folder constant is joined as plain text, with no separator added.
            get { return Directory.GetParent(Application.dataPath).Parent.Parent.FullName + AppConstants.ModelsFolder; }
        }

        /// <summary>
        /// A root stays inactive until Build activates it. A child stays active itself but inactive
        /// in the hierarchy until its root is activated. SetParent with false keeps the child's
        /// local position.
        /// </summary>
        static GameObject Make(string name, Transform parent)
        {
            var go = new GameObject(name);
            if (parent == null) go.SetActive(false);
            else go.transform.SetParent(parent, false);
            return go;
        }

        /// <summary>
        /// Bits 0, 1 and 2 of the index choose the sign of x, y and z: index 5 (binary 101) gives
        /// (+half, -half, +half). The mesh has vertices only.
        /// </summary>
        static Mesh Cube(float half)
        {
            var corners = new List<Vector3>();
            for (int i = 0; i < 8; i++)
                corners.Add(new Vector3((i & 1) == 0 ? -half : half, (i & 2) == 0 ? -half : half, (i & 4) == 0 ? -half : half));
            return new Mesh { vertices = corners.ToArray() };
        }

        /// <summary>The scene as text: what a person would see in the window.</summary>
        public static string Show()
        {
            var text = new StringBuilder();
            foreach (var face in new[] { "bertil", "rowan" })
            {
                var renderer = GameObject.Find("Head").transform.Find(face).GetComponent<SkinnedMeshRenderer>();
                text.AppendFormat("face {0}: {1}", face, renderer.gameObject.activeSelf ? "shown" : "hidden");
                // Checks blend shapes 0 to 99 and lists only those with a non-zero weight.
                for (int i = 0; i < 100; i++)
                    if (renderer.GetBlendShapeWeight(i) != 0f) text.AppendFormat(", shape {0}={1}", i, renderer.GetBlendShapeWeight(i));
                // Prints each material's name with its main texture's name and size.
                foreach (var material in renderer.materials)
                    text.AppendFormat(", {0} texture {1} {2}x{3}", material.name, material.mainTexture.name, material.mainTexture.width, material.mainTexture.height);
                text.AppendLine();
            }
            var strip = GameObject.Find("LedStrip").transform;
            for (int i = 0; i < strip.childCount; i++)
            {
                var color = strip.GetChild(i).GetComponent<Light>().color;
                // LEDs whose light is black are left out.
                if (color != Color.black) text.AppendLine("led " + i + ": " + color);
            }
            var neck = GameObject.Find(AppConstants.RobotName).transform.Find("NeckController");
            text.AppendLine("neck " + neck.localEulerAngles + ", head " + neck.Find("Fillet27").Find("HeadController").localEulerAngles);
            text.AppendLine("status " + GameObject.Find("ConnectionStatus").GetComponent<Image>().color);
            var field = GameObject.Find("InputField");
            // Find returns null for an inactive object, so the address is printed only while the
            // field is shown.
            text.AppendLine("connection controls " + (field != null ? "shown, address " + field.GetComponent<InputField>().text : "hidden"));
            text.AppendLine("key light shadows " + GameObject.Find("KeyLight").GetComponent<Light>().shadows);
            text.AppendLine("camera at " + Camera.main.transform.position + ", head turned " + GameObject.Find("Head").transform.eulerAngles);
            var uv2 = GameObject.Find("ProjectionSurface").GetComponent<MeshFilter>().mesh.uv2;
            // Prints at most the first three uv2 coordinates.
            text.Append("uv2 " + string.Join(" ", uv2.Take(3).Select(uv => uv.ToString()).ToArray()));
            return text.ToString();
        }
    }
}
