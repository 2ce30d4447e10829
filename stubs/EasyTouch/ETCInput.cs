// Stand-in for Easy Touch Controls' ETCInput and ETCButton: on-screen buttons and axes by name, which the host sets
// (Press, Hold, SetAxis: the host's part); a press is down for the next frame only.
using System.Collections.Generic;
using UnityEngine;

public static class ETCInput
{
    static readonly Dictionary<string, int> downFrame = new Dictionary<string, int>(), upFrame = new Dictionary<string, int>();
    static readonly HashSet<string> held = new HashSet<string>();
    static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

    static ETCInput()
    {
        Host.Resetting += () => { downFrame.Clear(); upFrame.Clear(); held.Clear(); axes.Clear(); };
    }

    public static bool GetButtonDown(string name) { int f; return downFrame.TryGetValue(name, out f) && f == Time.frameCount; }
    public static bool GetButtonUp(string name) { int f; return upFrame.TryGetValue(name, out f) && f == Time.frameCount; }
    public static bool GetButton(string name) { return held.Contains(name) || GetButtonDown(name); }
    public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }

    // The host's part: a tap (down next frame, up the frame after), a button held or let go, an axis value.
    public static void Press(string name) { downFrame[name] = Time.frameCount + 1; upFrame[name] = Time.frameCount + 2; }
    public static void Hold(string name, bool pressed)
    {
        if (pressed) { held.Add(name); downFrame[name] = Time.frameCount + 1; }
        else { held.Remove(name); upFrame[name] = Time.frameCount + 1; }
    }
    public static void SetAxis(string name, float value) { axes[name] = value; }
}

public class ETCButton : MonoBehaviour
{
    public bool activated = true;
}
