/*
 * Singleton that decides at start whether a daily reward can be claimed and, if so, places the
 * matching reward button under a panel. It reads the last claim date that GiveReward stores in
 * PlayerPrefs under CurrentStoredDate, together with the rewardsCollected counter.
 */
using UnityEngine;

public class DailyRewardManager : MonoBehaviour
{
    public static DailyRewardManager instance;

    public GameObject panelToSpawn;

    public GameObject normalRewardButton;
    public GameObject especialRewardButton;

    public FloatVariable rewardsCollected;

    /// <summary>
    /// Keeps the first instance; any later duplicate destroys its own GameObject.
    /// </summary>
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

    void Start()
    {
        CheckAvailableReward();
    }

    /// <summary>
    /// With no stored date nothing has been claimed yet, so the normal reward is offered. A stored
    /// date that is today or later offers nothing. The date round-trips through DateTime.ToString
    /// and DateTime.Parse, so both use the current culture's format.
    /// </summary>
    public void CheckAvailableReward()
    {
        if (!PlayerPrefs.HasKey("CurrentStoredDate"))
        {
            CallNormalReward();
            return;
        }

        string lastDayCollected = PlayerPrefs.GetString("CurrentStoredDate");

        if(System.DateTime.Today > System.DateTime.Parse(lastDayCollected))
        {
            // From 6 collected on, the weekly special replaces the normal reward.
            if(rewardsCollected.value >= 6)
            {
                CallEspecialReward();
                return;
            }
            else
            {
                CallNormalReward();
                return;
            }
        }
        else
        {
            return;
        }
    }

    public void CallNormalReward()
    {
        GameObject normalReward = Instantiate(normalRewardButton);
        // Passing false keeps the button's own local layout inside the panel instead of preserving
        // its world position.
        normalReward.transform.SetParent(panelToSpawn.transform, false);
    }

    public void CallEspecialReward()
    {
        GameObject especialReward = Instantiate(especialRewardButton);
        especialReward.transform.SetParent(panelToSpawn.transform, false);
    }
}
