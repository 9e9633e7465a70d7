// Stand-in for Unity's Time and Input (engine not rebuilt): a simulated clock that EngineHost
// advances, never the wall clock, and the mouse (touch) state the host presses and releases.
namespace UnityEngine
{
    public static class Time
    {
        internal static double scaledTime;
        internal static double realTime;
        internal static float frameDelta;
        internal static bool inFixedStep;

        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;

        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta * timeScale; } }
        public static float time { get { return (float)scaledTime; } }
        public static float realtimeSinceStartup { get { return (float)realTime; } }
        public static int frameCount { get; internal set; }
    }

    public static class Input
    {
        internal static bool down;
        internal static bool up;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
    }
}
