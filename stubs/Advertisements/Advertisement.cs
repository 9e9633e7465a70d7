// Stand-in for the Unity Ads service (not rebuilt): an ad is shown at once and answers with the
// result the host chose (Finished unless told otherwise).
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>The stand-in's own: false holds the ads not ready.</summary>
        public static bool ready = true;

        /// <summary>The stand-in's own: the result the next ads give.</summary>
        public static ShowResult nextResult = ShowResult.Finished;

        public static bool IsReady() => ready;

        public static void Show(ShowOptions options)
        {
            ShowResult result = ShowResult.Failed;
            if (ready)
                result = nextResult;
            Debug.Log("Advertisement shown: " + result);
            options?.resultCallback?.Invoke(result);
        }
    }
}
