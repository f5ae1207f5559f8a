// Stand-in for the touch-stick plug-in's ETCInput: a device, so the host sets the sticks
// (Host.SetTouchAxis) and the scripts read them.
using System.Collections.Generic;

public static class ETCInput
{
    internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

    public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
}
