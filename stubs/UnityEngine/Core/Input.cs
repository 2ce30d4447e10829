// Stand-in for UnityEngine.Input: keys, mouse and axes that the host sets before a frame (Host.Press, Host.Hold, Host.Axis,
// Host.Mouse, Host.MouseAt); a press is down for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Mouse0 = 323, Mouse1, Mouse2 }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressNext = new HashSet<KeyCode>(), releaseNext = new HashSet<KeyCode>(), taps = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetMouseButton(int button) { return held.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return down.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return up.Contains(KeyCode.Mouse0 + button); }
        /// <summary>
        /// An axis name that was never set gives 0 in this stub, while Unity throws an
        /// ArgumentException for an axis missing from the Input Manager.
        /// </summary>
        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
        /// <summary>
        /// This stub returns only the sign of the set value, so 0.4 gives 1, while Unity returns
        /// the unsmoothed value, which can be fractional for analog sticks.
        /// </summary>
        public static float GetAxisRaw(string axisName) { float v = GetAxis(axisName); return v > 0 ? 1f : v < 0 ? -1f : 0f; }

        internal static void Set(KeyCode key, bool pressed, bool tap)
        {
            if (pressed) { pressNext.Add(key); if (tap) taps.Add(key); } else releaseNext.Add(key);
        }
        internal static void SetAxis(string name, float value) { axes[name] = value; }
        internal static void BeginFrame()
        {
            down.Clear(); up.Clear();
            foreach (var k in releaseNext) if (held.Remove(k)) up.Add(k);
            releaseNext.Clear();
            foreach (var k in pressNext) if (held.Add(k)) down.Add(k);
            pressNext.Clear();
        }
        internal static void EndFrame()
        {
            foreach (var k in taps) releaseNext.Add(k);
            taps.Clear();
        }
        internal static void ResetInput()
        {
            held.Clear(); down.Clear(); up.Clear(); pressNext.Clear(); releaseNext.Clear(); taps.Clear(); axes.Clear();
            mousePosition = Vector3.zero;
        }
    }

}
