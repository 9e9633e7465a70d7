using UnityEngine;

public class RewardButton : MonoBehaviour
{
    public GameObject crumbReward;
    public GameObject jewelbugReward;

    public FloatVariable rewardsCollected;
    public GameEvent dailyRewardCalled;

    public int currentReward;
    private void OnEnable()
    {
        // Snapshots the count and raises dailyRewardCalled every time the button is enabled.
        currentReward = Mathf.RoundToInt(rewardsCollected.value);
        dailyRewardCalled.Raise();
    }

    public void SetRewardPanel()
    {
        // Only a count of exactly 6 opens the jewelbug panel, and every other count opens the
        // crumb panel.
        if (rewardsCollected.value == 6)
        {
            CallJewelbugRewardPanel();
        }
        else
        {
            CallCrumbRewardPanel();
        }
    }

    public void CallCrumbRewardPanel()
    {
        var currentobj = Instantiate(crumbReward);
    }

    public void CallJewelbugRewardPanel()
    {
        var currentobj = Instantiate(jewelbugReward);
    }
}
