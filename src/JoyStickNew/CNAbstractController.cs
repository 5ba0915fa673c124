/*
 * Tracks one finger for an on-screen control. A subclass's per-frame code calls TweakIfNeeded
 * first and, when that returns false, calls IsTouchCaptured to claim a new touch. Capture stores
 * the finger id, sets IsCurrentlyTweaking and raises FingerTouchedEvent. On later frames the
 * finger's position goes to the overridable TweakControl. Losing the finger runs
 * ResetControlState, which zeroes the axes and raises FingerLiftedEvent. GetAxis reads whatever a
 * subclass stores in CurrentAxisValues.
 */
using System;
using UnityEngine;

namespace JoyStickNew
{
    // Base of the on-screen controls: captures a touch that begins in TouchZone (screen pixels) and
    // tweaks the control while that finger stays down.
    public abstract class CNAbstractController : MonoBehaviour
    {
        public event Action<CNAbstractController> FingerTouchedEvent;
        public event Action<CNAbstractController> FingerLiftedEvent;
        public event Action<Vector2, CNAbstractController> ControllerMovedEvent;

        public Rect TouchZone;
        /// <summary>
        /// Only meaningful while IsCurrentlyTweaking is true; the next capture overwrites it.
        /// </summary>
        int capturedFingerId;

        public Camera ParentCamera { get; protected set; }
        protected Vector2 CurrentAxisValues { get; set; }
        protected bool IsCurrentlyTweaking { get; set; }

        protected virtual void Start()
        {
            ParentCamera = Camera.main;
        }

        public float GetAxis(string axisName)
        {
            // Any name other than exactly "Horizontal" reads y, so "Vertical" and a misspelling
            // alike return the vertical axis.
            return axisName == "Horizontal" ? CurrentAxisValues.x : CurrentAxisValues.y;
        }
        protected virtual void ResetControlState()
        {
            IsCurrentlyTweaking = false;
            CurrentAxisValues = Vector2.zero;
            OnFingerLifted();
        }
        void OnDisable()
        {
            // Raises FingerLiftedEvent even when no finger was held.
            ResetControlState();
        }
        protected virtual void TweakControl(Vector2 touchPosition)
        {
        }
        // While the captured finger is down the control follows it; when it lifts the control resets.
        protected bool TweakIfNeeded()
        {
            if (!IsCurrentlyTweaking) return false;
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                if (touch.fingerId != capturedFingerId) continue;
                // Breaking out skips the return, so an ended or cancelled finger falls through to
                // the reset, as does one no longer in the touch list.
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) break;
                TweakControl(touch.position);
                return true;
            }
            ResetControlState();
            return true;
        }
        protected bool IsTouchCaptured(out Touch capturedTouch)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                capturedTouch = Input.GetTouch(i);
                // Only a touch in its first frame counts, and the first such touch in Input order
                // wins.
                if (capturedTouch.phase == TouchPhase.Began && TouchZone.Contains(capturedTouch.position))
                {
                    capturedFingerId = capturedTouch.fingerId;
                    IsCurrentlyTweaking = true;
                    if (FingerTouchedEvent != null) FingerTouchedEvent(this);
                    return true;
                }
            }
            capturedTouch = default(Touch);
            return false;
        }
        protected void OnControllerMoved(Vector2 input)
        {
            if (ControllerMovedEvent != null) ControllerMovedEvent(input, this);
        }
        protected void OnFingerLifted()
        {
            if (FingerLiftedEvent != null) FingerLiftedEvent(this);
        }
    }
}
