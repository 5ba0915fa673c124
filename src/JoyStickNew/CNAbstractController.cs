using System;
using UnityEngine;

namespace JoyStickNew
{
    public abstract class CNAbstractController : MonoBehaviour
    {
        public event Action<CNAbstractController> FingerTouchedEvent;
        public event Action<CNAbstractController> FingerLiftedEvent;

        public Camera ParentCamera { get; protected set; }
        protected Vector2 CurrentAxisValues { get; set; }
        protected bool IsCurrentlyTweaking { get; set; }

        public float GetAxis(string axisName)
        {
            return 0f;
        }
        protected virtual void ResetControlState()
        {
        }
        protected virtual void TweakControl(Vector2 touchPosition)
        {
        }
        protected bool TweakIfNeeded()
        {
            return false;
        }
        protected bool IsTouchCaptured(out Touch capturedTouch)
        {
            capturedTouch = default(Touch);
            return false;
        }
        protected void OnControllerMoved(Vector2 input)
        {
        }
        protected void OnFingerLifted()
        {
        }
    }
}
