// Part of the plain stand-in for the Unity engine: Input (mouse, touches, keys) fed by the host,
// with down/up edges that last exactly one frame, and Screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Ended, Canceled }

    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, A = 97, S = 115 }

    public struct Touch
    {
        public Touch(Vector2 position, Vector2 deltaPosition, TouchPhase phase)
        {
            this.position = position; this.deltaPosition = deltaPosition; this.phase = phase;
        }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly Queue<(Vector3 pos, bool held)> mouseQueue = new Queue<(Vector3, bool)>();
        static Vector3 hostMouse;
        static bool hostHeld, held, wasHeld;
        static Touch[] touchList = new Touch[0];
        static HashSet<KeyCode> pendingDown = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// Only button 0 is ever reported as held in this stub, while Unity also reports the right
        /// (1) and middle (2) mouse buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && held && !wasHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && !held && wasHeld;
        public static int touchCount => touchList.Length;
        public static Touch[] touches => (Touch[])touchList.Clone();
        public static Touch GetTouch(int index) => touchList[index];
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        internal static void SetMouse(Vector3 pos, bool h) { hostMouse = pos; hostHeld = h; mouseQueue.Enqueue((pos, h)); }
        internal static void SetTouches(Touch[] t) => touchList = t == null ? new Touch[0] : (Touch[])t.Clone();
        internal static void PressKey(KeyCode k) => pendingDown.Add(k);

        // Each host mouse change is seen for at least one frame, so a press and release set between
        // two frames still give a down frame and then an up frame.
        internal static void NextFrame()
        {
            wasHeld = held;
            if (mouseQueue.Count > 0) { var m = mouseQueue.Dequeue(); mousePosition = m.pos; held = m.held; }
            else { mousePosition = hostMouse; held = hostHeld; }
            up = down;
            down = pendingDown;
            pendingDown = new HashSet<KeyCode>();
        }

        internal static void Reset()
        {
            mouseQueue.Clear();
            hostMouse = mousePosition = Vector3.zero;
            hostHeld = held = wasHeld = false;
            touchList = new Touch[0];
            pendingDown.Clear(); down = new HashSet<KeyCode>(); up = new HashSet<KeyCode>();
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 1080 by 1920 here, while Unity reports the real resolution
        /// of the window or device.
        /// </summary>
        public static int width { get; } = 1080;
        public static int height { get; } = 1920;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }
}
