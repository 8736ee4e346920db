using System;
using UnityEngine;
using Object = System.Object;
using UnityEngine.UI;
using DG.Tweening;
namespace PeldaFen
{
    public class OldRobotController : MonoBehaviour
    {
        private Transform _lookSignal;
        private Transform _replySignal;
        private LedStripController _ledStrip;
        private Tween _tween;
        private Tween _tween2;

        public OldRobotController() : base()
        {
        }

        public void UpdatePosition()
        {

            float instantly = 0.24f;

            // Killing unfinished tweens first stops an old rotation from fighting the new one;
            // Kill(false) leaves parts at their current angle, so the new tween starts from there.
            if (_tween != null)
            {
                _tween.Kill(false);
            }
            if (_tween2 != null)
            {
                _tween2.Kill(false);
            }

            var q1 = Quaternion.Euler(0, Engine.Instance.PanDegrees + 90, 0);
            var LookObjectTarget = Quaternion.Euler(0, 90, Engine.Instance.RollDegrees + 90);
            _tween = _lookSignal.DOLocalRotate(q1.eulerAngles, instantly);
            _tween2 = _replySignal.DOLocalRotate(LookObjectTarget.eulerAngles, instantly);
        }

        private void Awake()
        {
            _lookSignal = transform.Find("NeckController");
            // Awake expects this hierarchy; a missing child makes Find return null and the next
            // call throw.
            _replySignal = _lookSignal.Find("Fillet27").Find("HeadController");
        }
        public void Update()
        {
            if (Engine.Instance.PositionChanged)
            {
                UpdatePosition();
                // Clearing the flag after starting the tweens means a pose change only restarts
                // animation once; if not cleared, every frame would kill and restart the tweens so
                // they never finish.
                Engine.Instance.PositionChanged = false;
            }
        }
    }
}
