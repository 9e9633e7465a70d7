// Stand-in for the platform cloud save (sign-in service, not rebuilt): it keeps what was written.
using System.Collections.Generic;

public static class CloudSave
{
    /// <summary>The stand-in's own: the values written, by key.</summary>
    public static Dictionary<string, float> saved = new Dictionary<string, float>();

    public static void Write(string key, float value) { saved[key] = value; }

    /// <summary>The stand-in's own: forgets what was written.</summary>
    public static void Clear() { saved.Clear(); }
}
