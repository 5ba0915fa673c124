/*
 * Touchpad that reports drag movement in world space. Each frame, TweakIfNeeded handles an ongoing
 * drag; otherwise, when IsTouchCaptured yields a touch, its world point is stored as
 * PreviousPosition. TweakControl turns the movement since that point into the axis value and the
 * moved event, then moves PreviousPosition forward, so each report covers a single step.
 */
using System;
using UnityEngine;

using Object = UnityEngine.Object;

namespace JoyStickNew
{
    public class CNTouchpad : CNAbstractController
    {
        [SerializeField]
        [HideInInspector]
        private bool _isAlwaysNormalized = true;
        public bool IsAlwaysNormalized
        {
            get { return _isAlwaysNormalized; }
            set { _isAlwaysNormalized = value; }
        }
        public Vector3 PreviousPosition { get; set; }
        protected virtual void Update()
        {
            if (TweakIfNeeded()) return;
            Touch touch;
            if (!IsTouchCaptured(out touch)) return;
            // This anchor is what the first TweakControl call measures its movement from.
            PreviousPosition = ParentCamera.ScreenToWorldPoint(touch.position);
        }
        protected override void TweakControl(Vector2 touchPosition)
        {
            Vector3 currentPosition = ParentCamera.ScreenToWorldPoint(touchPosition);
            Vector3 diff = currentPosition - PreviousPosition;
            // With normalization on, only the direction is kept: a step of (3, 4, 0) becomes (0.6,
            // 0.8, 0), and Unity leaves a near-zero step at zero.
            if (IsAlwaysNormalized) diff.Normalize();

            // Assigning the Vector3 to the Vector2 axis value drops its z part.
            CurrentAxisValues = diff;
            OnControllerMoved(diff);
            PreviousPosition = currentPosition;
        }
    }
}
