/*
 * Turns a robot model's neck and head to the pan and roll angles held by the shared Engine. Each
 * frame it checks the engine's PositionChanged flag, starts new 0.24-second rotation tweens, then
 * clears the flag so each change animates once.
 */
using System;
using UnityEngine;
using Object = System.Object;
using UnityEngine.UI;
using DG.Tweening;
namespace PeldaFen
{
    public class OldRobotController : MonoBehaviour
    {
        private Transform _neck;
        private Transform _head;
        private LedStripController _ledStrip;
        private Tween _neckTween;
        private Tween _headTween;

        public OldRobotController() : base()
        {
        }

        public void UpdatePosition()
        {

            float duration = 0.24f;

            if (_neckTween != null)
            {
                // Killing without completing leaves the part where it is, so the new tween starts
                // from the current pose.
                _neckTween.Kill(false);
            }
            if (_headTween != null)
            {
                _headTween.Kill(false);
            }

            // For example, a pan of 30 gives a neck yaw of 120 degrees.
            var neckRotation = Quaternion.Euler(0, Engine.Instance.PanDegrees + 90, 0);
            var headRotation = Quaternion.Euler(0, 90, Engine.Instance.RollDegrees + 90);
            _neckTween = _neck.DOLocalRotate(neckRotation.eulerAngles, duration);
            _headTween = _head.DOLocalRotate(headRotation.eulerAngles, duration);
        }

        private void Awake()
        {
            _neck = transform.Find("NeckController");
            _head = _neck.Find("Fillet27").Find("HeadController");
        }
        public void Update()
        {
            if (Engine.Instance.PositionChanged)
            {
                UpdatePosition();
                Engine.Instance.PositionChanged = false;
            }
        }
    }
}
