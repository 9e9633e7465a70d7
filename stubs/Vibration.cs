// Stand-in for the device vibration plugin (not rebuilt): no motor here; the duration is logged
// and kept for the host.
using UnityEngine;

public static class Vibration
{
    /// <summary>The stand-in's own: the last duration asked for, in milliseconds.</summary>
    public static long lastDuration;

    public static void Vibrate(long milliseconds)
    {
        lastDuration = milliseconds;
        Debug.Log("Vibrate: " + milliseconds + " ms");
    }
}
