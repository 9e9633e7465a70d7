// Stand-in for Unity's Social API over the platform sign-in service (not rebuilt): signing in
// succeeds unless the host says the service is unavailable; achievements are recorded, the
// platform screens only logged.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class LocalUser
    {
        public bool authenticated { get; internal set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = Social.signInAvailable;
            Debug.Log("Social sign-in: " + (authenticated ? "signed in" : "failed"));
            callback?.Invoke(authenticated);
        }
    }

    public static class Social
    {
        /// <summary>The stand-in's own: false makes sign-in fail.</summary>
        public static bool signInAvailable = true;

        /// <summary>The stand-in's own: the achievement ids reported while signed in.</summary>
        public static List<string> reported = new List<string>();

        public static LocalUser localUser { get; } = new LocalUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            bool ok = localUser.authenticated;
            if (ok)
                reported.Add(achievementID);
            callback?.Invoke(ok);
        }

        public static void ShowAchievementsUI() { Debug.Log("Social: achievements screen"); }

        public static void ShowLeaderboardUI() { Debug.Log("Social: leaderboard screen"); }

        /// <summary>The stand-in's own: signs out.</summary>
        public static void SignOut() { localUser.authenticated = false; }

        /// <summary>The stand-in's own: signs out, forgets the reports, makes sign-in available.</summary>
        public static void Reset()
        {
            SignOut();
            reported.Clear();
            signInAvailable = true;
        }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    // Only the namespace is used (a `using` in SocialIcons); this keeps it declared.
    internal static class GameCenterPlaceholder { }
}
