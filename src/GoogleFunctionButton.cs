/*
 * Opens the Google Play leaderboard or achievements view through the shared manager instance.
 */
using UnityEngine;

public class GoogleFunctionButton : MonoBehaviour
{
    public void Leaderboard()
    {
        GooglePlayManager.instance.ShowLeaderboard();
    }

    public void Achievements()
    {
        GooglePlayManager.instance.ShowAchievements();
    }
}
