using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The daily reward popup: collect credits the amount once, a watched ad credits it twice.
/// GiveReward sets ammount and variableToDouble.
/// </summary>
public class DoubleRewards : MonoBehaviour
{
    public int ammount;
    public FloatVariable variableToDouble;

    [Header("Events")]
    public GameEvent doubleRewardShown;

    bool collected;

    public void Collect()
    {
        if (!collected)
        {
            collected = true;
            variableToDouble.value += ammount;
            Close();
        }
    }

    public void WatchAd()
    {
        StartCoroutine(WaitForAd());
    }

    IEnumerator WaitForAd()
    {
        while (!Advertisement.IsReady())
        {
            yield return null;
        }

        Advertisement.Show(new ShowOptions { resultCallback = AdResult });
    }

    public void AdResult(ShowResult result)
    {
        // Only a finished ad doubles the reward; a failed or skipped ad leaves the popup open.
        if (result == ShowResult.Finished && !collected)
        {
            collected = true;
            variableToDouble.value += 2 * ammount;
            doubleRewardShown.Raise();
            Close();
        }
    }

    void Close()
    {
        Destroy(transform.root.gameObject);
    }
}
