// Stand-in for EasyTouch (not the plug-in itself): its static gesture events and switches. The
// host raises swipes and pinches through RaiseSwipe and RaisePinch (stand-in only).
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        public int touchCount;
        public Vector2 deltaPosition;
    }

    public class EasyTouch
    {
        public delegate void GestureHandler(Gesture gesture);

        public static event GestureHandler On_SwipeStart, On_Swipe, On_SwipeEnd;
        public static event GestureHandler On_Pinch, On_PinchIn, On_PinchOut, On_PinchEnd;

        private static bool _pinchEnabled = true;

        public static void SetEnableTwist(bool enable) { }
        public static void SetEnablePinch(bool enable) { _pinchEnabled = enable; }

        /// <summary>A swipe of the given fingers: start, one move by delta, end.</summary>
        public static void RaiseSwipe(Vector2 delta, int fingers)
        {
            On_SwipeStart?.Invoke(new Gesture { touchCount = fingers });
            On_Swipe?.Invoke(new Gesture { touchCount = fingers, deltaPosition = delta });
            On_SwipeEnd?.Invoke(new Gesture { touchCount = fingers });
        }

        /// <summary>A two-finger pinch: start, the given number of in or out steps, end; nothing while pinch is off.</summary>
        public static void RaisePinch(bool pinchIn, int steps)
        {
            if (!_pinchEnabled) return;
            On_Pinch?.Invoke(new Gesture { touchCount = 2 });
            for (int i = 0; i < steps; i++) (pinchIn ? On_PinchIn : On_PinchOut)?.Invoke(new Gesture { touchCount = 2 });
            On_PinchEnd?.Invoke(new Gesture { touchCount = 2 });
        }

        internal static void ResetAll()
        {
            On_SwipeStart = On_Swipe = On_SwipeEnd = null;
            On_Pinch = On_PinchIn = On_PinchOut = On_PinchEnd = null;
            _pinchEnabled = true;
        }
    }
}
