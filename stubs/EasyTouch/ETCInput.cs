// Stand-in for Easy Touch Controls' ETCInput and ETCButton: on-screen buttons and axes by name, which the host sets
// (Press, SetAxis: the host's part); a press is down for the next frame only.
using System.Collections.Generic;
using UnityEngine;

public static class ETCInput
{
    static readonly Dictionary<string, int> downFrame = new Dictionary<string, int>(), upFrame = new Dictionary<string, int>();
    static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

    static ETCInput()
    {
        Host.Resetting += () => { downFrame.Clear(); upFrame.Clear(); axes.Clear(); };
    }

    public static bool GetButtonDown(string name) { int f; return downFrame.TryGetValue(name, out f) && f == Time.frameCount; }
    public static bool GetButtonUp(string name) { int f; return upFrame.TryGetValue(name, out f) && f == Time.frameCount; }
    public static bool GetButton(string name) { return GetButtonDown(name); }
    public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }

    // The host's part: a tap (down next frame, up the frame after), an axis value.
    public static void Press(string name) { downFrame[name] = Time.frameCount + 1; upFrame[name] = Time.frameCount + 2; }
    public static void SetAxis(string name, float value) { axes[name] = value; }
}

public class ETCButton : MonoBehaviour
{
    public bool activated = true;
}
