// Stand-in for the Unity engine: input, fed by the host frame by frame. Not Unity's code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static Vector3 mouse;
        static bool down, held;
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        static Touch[] touchList = new Touch[0];
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition => mouse;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButton(int button) => button == 0 && held;
        /// <summary>
        /// Only Fire1 answers here, as the left mouse button; any other name gives false, where
        /// Unity throws for a button that isn't set up.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && down;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
        public static Touch[] touches => touchList.ToArray();
        public static int touchCount => touchList.Length;
        public static Touch GetTouch(int index) => touchList[index];
        /// <summary>
        /// An axis the host never set reads 0 here, where Unity throws for an axis that isn't set
        /// up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);

        // ---- host side: what the next frame sees ----
        /// <summary>Puts the pointer at a screen point; pressed says whether the left button is held (down on its first frame).</summary>
        public static void HostPointer(Vector2 position, bool pressed)
        {
            mouse = position;
            down = pressed && !held;
            held = pressed;
        }
        public static void HostKey(KeyCode key, bool pressed) => (pressed ? keysDown : keysUp).Add(key);
        public static void HostTouches(params Touch[] list) => touchList = list;
        public static void HostAxis(string axisName, float value) => axes[axisName] = value;

        internal static void Clear()
        {
            down = false;
            keysDown.Clear(); keysUp.Clear();
            touchList = new Touch[0];
            GUILayout.pressed.Clear();
        }
    }
}
