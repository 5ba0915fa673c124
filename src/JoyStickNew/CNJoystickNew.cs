using UnityEngine;

namespace JoyStickNew
{
    // The movement stick: its axes are the finger's offset from where it came down, DragRadius pixels giving full tilt.
    public class CNJoystickNew : CNAbstractController
    {
        public float DragRadius = 100f;
        Vector2 origin;

        void Update()
        {
            if (TweakIfNeeded()) return;
            Touch touch;
            if (IsTouchCaptured(out touch)) origin = touch.position;
        }

        protected override void TweakControl(Vector2 touchPosition)
        {
            Vector2 axes = (touchPosition - origin) / DragRadius;
            if (axes.sqrMagnitude > 1) axes = axes.normalized;
            CurrentAxisValues = axes;
            OnControllerMoved(axes);
        }
    }
}
