/*
 * Touchpad whose output keeps gliding after the finger lifts. On each frame without a drag, the
 * last axis value is scaled by SpeedDecay and reported again until it falls to nearly zero.
 */
using System;
using UnityEngine;

using Object = UnityEngine.Object;

namespace JoyStickNew
{
    public class CNThrowableTouchpad : CNTouchpad
    {
        [SerializeField]
        [HideInInspector]
        private float _speedDecay = 0.9f;
        public float SpeedDecay
        {
            get { return _speedDecay; }
            set { _speedDecay = value; }
        }
        /// <summary>
        /// Ending the drag leaves CurrentAxisValues untouched, so the last drag value becomes the
        /// starting speed of the glide.
        /// </summary>
        protected override void ResetControlState()
        {
            IsCurrentlyTweaking = false;
            OnFingerLifted();
        }
        protected override void Update()
        {
            base.Update();
            // While the finger is down the drag itself is reported; the glide starts once it lifts.
            if (IsCurrentlyTweaking) return;

            // With a decay of 0.9, a unit-length value drops to a length of 0.0316 or less
            // (squared length 0.001) after 33 frames; it is then zeroed and no longer reported.
            if (CurrentAxisValues.sqrMagnitude <= 0.001f)
            {
                CurrentAxisValues = Vector2.zero;
                return;
            }

            // A SpeedDecay below 1 makes the glide fade out.
            CurrentAxisValues *= SpeedDecay;
            OnControllerMoved(CurrentAxisValues);
        }
    }
}
