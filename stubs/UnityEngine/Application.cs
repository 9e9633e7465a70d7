// Stand-in for Unity's Application, Screen, SystemInfo, QualitySettings, Resources and
// JsonUtility: the members the scripts use, answered from this machine or kept as set.
using System;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>The stand-in's own: the last URL passed to OpenURL.</summary>
        public static string lastOpenedURL;

        /// <summary>A folder under the temp dir, or the UNITY_STANDIN_DATA env var if set.</summary>
        public static string persistentDataPath =>
            Environment.GetEnvironmentVariable("UNITY_STANDIN_DATA") is string dir && dir.Length > 0
                ? dir
                : Path.Combine(Path.GetTempPath(), "unity-standin");

        /// <summary>Where the build copies the data files.</summary>
        public static string streamingAssetsPath => AppContext.BaseDirectory;

        public static string identifier => "com.example.game";

        // No browser here: the URL is logged and remembered.
        public static void OpenURL(string url)
        {
            lastOpenedURL = url;
            Debug.Log("OpenURL: " + url);
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class SystemInfo
    {
        /// <summary>This machine's memory in MB.</summary>
        public static int systemMemorySize
        {
            get
            {
                try
                {
                    foreach (string line in File.ReadLines("/proc/meminfo"))
                    {
                        if (line.StartsWith("MemTotal:"))
                        {
                            string kb = line.Substring(9).Trim().Split(' ')[0];
                            return (int)(long.Parse(kb) / 1024);
                        }
                    }
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
                return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
            }
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }

    public static class Resources
    {
        // The nearest thing to unloading unused assets here is a garbage collection.
        public static AsyncOperation UnloadUnusedAssets()
        {
            GC.Collect();
            return new AsyncOperation();
        }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}
