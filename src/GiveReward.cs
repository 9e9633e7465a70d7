/*
 * Shows and grants the daily reward on a reward panel. On enable it sets the reward text from
 * rewardsCollected and builds a row of day markers. Each claim method stores today's date in
 * PlayerPrefs, opens a doubling pop-up for the amount, advances or resets the counter, and raises
 * events. The crumb path walks a six-step ladder from reward1 to reward6, while the jewelbug path
 * pays the weekly prize and resets the counter to 0. A one-time first claim, tracked by the
 * the_first_reward key, pays 2 jewelbugs instead of crumbs.
 */
using TMPro;
using UnityEngine;

public class GiveReward : MonoBehaviour
{
    public FloatVariable crumb;
    public FloatVariable jewelbug;
    public FloatVariable rewardsCollected;
    public FloatVariable allDailyRewardCollected;
    public GameEvent rewardCollectedSuccess;

    public bool isJewelbugReward;

    public TextMeshProUGUI rewardTxt;

    /// <summary>
    /// Crumb amount by cycle position: reward1 is paid when rewardsCollected is 0, and so on up to
    /// reward6 when it is 5.
    /// </summary>
    public int reward1 = 1000;

    public int reward2 = 1250;
    public int reward3 = 1500;
    public int reward4 = 1750;
    public int reward5 = 2000;
    public int reward6 = 2250;

    /// <summary>
    /// Jewelbug amount paid by GiveJewelbugReward.
    /// </summary>
    private int jewelbugReward = 4;

    [Space(10)]
    public GameObject dayPanel;

    [Space(10)]
    public GameObject dayChainNormal;
    public GameObject dayChainSpecial;

    [Space(20)]
    public GameObject doubleReward;

    public GameEvent weeklyReward;

    /// <summary>
    /// Counts 0 to 5 show the next crumb amount. A higher count sets text only when this is the
    /// jewelbug panel; otherwise the text and chain are left as they are. Each case that sets text
    /// also builds rewardsCollected + 1 day markers, so a count of 2 builds markers 1, 2 and 3. In
    /// the text, sprite 0 goes with jewelbug amounts and sprite 1 with crumb amounts.
    /// </summary>
    private void OnEnable()
    {
        if (!PlayerPrefs.HasKey("the_first_reward"))
        {
            rewardTxt.text = "<sprite index=0> " + 2.ToString();
            // Reward that will be displayed on the first button press on the first day
            GenerateChain(Mathf.RoundToInt(rewardsCollected.value + 1));
        }
        else
        {
            if (rewardsCollected.value == 0)
            {
                rewardTxt.text = "<sprite index=1>" + reward1.ToString();
                GenerateChain(Mathf.RoundToInt(rewardsCollected.value + 1));
            }
            else if (rewardsCollected.value == 1)
            {
                rewardTxt.text = "<sprite index=1>" + reward2.ToString();
                GenerateChain(Mathf.RoundToInt(rewardsCollected.value + 1));
            }
            else if (rewardsCollected.value == 2)
            {
                rewardTxt.text = "<sprite index=1>" + reward3.ToString();
                GenerateChain(Mathf.RoundToInt(rewardsCollected.value + 1));
            }
            else if (rewardsCollected.value == 3)
            {
                rewardTxt.text = "<sprite index=1>" + reward4.ToString();
                GenerateChain(Mathf.RoundToInt(rewardsCollected.value + 1));
            }
            else if (rewardsCollected.value == 4)
            {
                rewardTxt.text = "<sprite index=1>" + reward5.ToString();
                GenerateChain(Mathf.RoundToInt(rewardsCollected.value + 1));
            }
            else if (rewardsCollected.value == 5)
            {
                rewardTxt.text = "<sprite index=1>" + reward6.ToString();
                GenerateChain(Mathf.RoundToInt(rewardsCollected.value + 1));
            }
            else if (isJewelbugReward)
            {
                rewardTxt.text = "<sprite index=0> " + jewelbugReward.ToString();
                GenerateChain(Mathf.RoundToInt(rewardsCollected.value + 1));
            }
        }
    }

    /// <summary>
    /// Adds one normal marker for each day, numbered 1 to day. On the jewelbug panel it adds one
    /// extra special marker also labelled day, so day 7 gives markers 1–7 plus a special 7. Markers
    /// are appended to dayPanel, so each call adds more markers.
    /// </summary>
    public void GenerateChain(int day)
    {
        for (int i = 0; i < day; i++)
        {
            GameObject pops = Instantiate(dayChainNormal, dayPanel.transform);
            TextMeshProUGUI text = pops.GetComponentInChildren<TextMeshProUGUI>();
            text.text = (i + 1).ToString();
        }

        if (isJewelbugReward)
        {
            GameObject pops = Instantiate(dayChainSpecial, dayPanel.transform);
            TextMeshProUGUI text = pops.GetComponentInChildren<TextMeshProUGUI>();
            text.text = (day).ToString();
        }
    }

    /// <summary>
    /// Writing today's date first means DailyRewardManager offers nothing again until a later day.
    /// The first-ever claim needs both a missing the_first_reward key and a count of 0. After that,
    /// counts 0 to 5 pay their step and advance by one. Any other count, such as 6 without the
    /// weekly claim, restarts at reward1 with a count of 1.
    /// </summary>
    public void GiveCrumbReward()
    {
        PlayerPrefs.SetString("CurrentStoredDate", System.DateTime.Today.ToString());
        if (!PlayerPrefs.HasKey("the_first_reward") && rewardsCollected.value == 0)
        {
            PlayerPrefs.SetInt("the_first_reward", 1);
            // The first claim pays 2 jewelbugs, not crumbs, which matches the text OnEnable showed
            // for this case.
            doubleRewardsPopUp(2, jewelbug);
            rewardsCollected.value = 1;
            // allDailyRewardCollected grows by one on every crumb claim, while rewardsCollected
            // only tracks the position within the current cycle.
            allDailyRewardCollected.value += 1;
            rewardCollectedSuccess.Raise();
        }
        else
        {
            if (rewardsCollected.value == 0)
            {
                doubleRewardsPopUp(reward1, crumb);
                rewardsCollected.value = 1;
                allDailyRewardCollected.value += 1;
                rewardCollectedSuccess.Raise();
            }
            else if (rewardsCollected.value == 1)
            {
                doubleRewardsPopUp(reward2, crumb);
                rewardsCollected.value = 2;
                allDailyRewardCollected.value += 1;
                rewardCollectedSuccess.Raise();
            }
            else if (rewardsCollected.value == 2)
            {
                doubleRewardsPopUp(reward3, crumb);
                rewardsCollected.value = 3;
                allDailyRewardCollected.value += 1;
                rewardCollectedSuccess.Raise();
            }
            else if (rewardsCollected.value == 3)
            {
                doubleRewardsPopUp(reward4, crumb);
                rewardsCollected.value = 4;
                allDailyRewardCollected.value += 1;
                rewardCollectedSuccess.Raise();
            }
            else if (rewardsCollected.value == 4)
            {
                doubleRewardsPopUp(reward5, crumb);
                rewardsCollected.value = 5;
                allDailyRewardCollected.value += 1;
                rewardCollectedSuccess.Raise();
            }
            else if (rewardsCollected.value == 5)
            {
                doubleRewardsPopUp(reward6, crumb);
                rewardsCollected.value = 6;
                allDailyRewardCollected.value += 1;
                rewardCollectedSuccess.Raise();
            }
            else
            {
                doubleRewardsPopUp(reward1, crumb);
                rewardsCollected.value = 1;
                allDailyRewardCollected.value += 1;
                rewardCollectedSuccess.Raise();
            }
        }
    }

    /// <summary>
    /// Weekly prize: pays jewelbugReward and resets the cycle to 0 so the next crumb claim starts
    /// at reward1. It raises weeklyReward before rewardCollectedSuccess and does not add to
    /// allDailyRewardCollected.
    /// </summary>
    public void GiveJewelbugReward()
    {
        PlayerPrefs.SetString("CurrentStoredDate", System.DateTime.Today.ToString());
        doubleRewardsPopUp(jewelbugReward, jewelbug);
        rewardsCollected.value = 0;

        weeklyReward.Raise();
        rewardCollectedSuccess.Raise();
    }

    /// <summary>
    /// Spawns the doubling pop-up and hands the amount and target variable to every DoubleRewards
    /// component inside it. This method only configures them and adds nothing to valueToDouble
    /// itself.
    /// </summary>
    public void doubleRewardsPopUp(int reward, FloatVariable valueToDouble)
    {
        GameObject x2Reward = Instantiate(doubleReward);
        var countDownTimers = x2Reward.GetComponentsInChildren<DoubleRewards>();
        foreach (var timer in countDownTimers)
        {
            timer.ammount = reward;
            timer.variableToDouble = valueToDouble;
        }
    }
}
