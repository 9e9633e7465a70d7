/*
 * Keeps one instance as the shared entry point to the Social API: signing the local user in and
 * opening the leaderboard and achievements screens. A successful sign-in stores the connected key
 * as 1 in PlayerPrefs and saves at once.
 */
using UnityEngine;

public class GooglePlayManager : MonoBehaviour
{
    public static GooglePlayManager instance;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

        if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void InitializeGoogle()
    {
        // The stored key makes GoogleConnectStart sign in again on the next start.
        Social.localUser.Authenticate(success =>
        {
            if (success)
            {
                PlayerPrefs.SetInt("GoogleConnected", 1);
                PlayerPrefs.Save();
            }
        });
    }

    public void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }

    public void ShowAchievements()
    {
        Social.ShowAchievementsUI();
    }
}
