/*
 * Fills a statistics screen each time this object is enabled. Each label is set to the name of its
 * FloatVariable, two spaces, and the value formatted with no decimals. Play time and average
 * session are divided by 60 first. Values that change while the screen stays active are not shown
 * until it is enabled again. Every value and text field must be assigned. An unassigned reference
 * throws partway through and leaves the labels after it unchanged.
 */
using TMPro;
using UnityEngine;

public class ShowPlayerStats : MonoBehaviour
{
    /// <summary>
    /// These are the sources. The displayed labels come from each asset's own name, so renaming an
    /// asset changes the text on screen.
    /// </summary>
    [Header("Values Saved")]
    public FloatVariable totalCrumbs;
    public FloatVariable totalJewelbugs;
    public FloatVariable totalDistance;
    public FloatVariable totalDeaths;

    public FloatVariable totalAds;
    public FloatVariable totalPaidRevives;
    public FloatVariable totalAdRevives;
    public FloatVariable totalDailyRewards;

    public FloatVariable totalPlayTime;
    public FloatVariable totalSessions;
    public FloatVariable averageSession;

    public FloatVariable totalUseBean;
    public FloatVariable totalUseCoffe;
    public FloatVariable totalUseCorn;
    public FloatVariable totalUsePeanut;
    public FloatVariable totalUsePepper;
    public FloatVariable totalUsePumpkin;
    public FloatVariable totalUseSunflower;

    public FloatVariable totalEasyDeath;
    public FloatVariable totalNormalDeath;
    public FloatVariable totalHardDeath;
    public FloatVariable totalMonsterDeath;

    public FloatVariable totalBackDeath;
    public FloatVariable totalMiddleDeath;
    public FloatVariable totalFrontDeath;
    public FloatVariable totalWheelDeath;

    public FloatVariable comboRecord;

    /// <summary>
    /// Each label here pairs with the value field of the matching name above. The one exception is
    /// averageSessionsTxt, which shows averageSession.
    /// </summary>
    [Header("Text Components")]
    public TextMeshProUGUI totalCrumbsTxt;
    public TextMeshProUGUI totalJewelbugsTxt;
    public TextMeshProUGUI totalDistanceTxt;
    public TextMeshProUGUI totalDeathsTxt;

    public TextMeshProUGUI totalAdsTxt;
    public TextMeshProUGUI totalPaidRevivesTxt;
    public TextMeshProUGUI totalAdRevivesTxt;
    public TextMeshProUGUI totalDailyRewardsTxt;

    public TextMeshProUGUI totalPlayTimeTxt;
    public TextMeshProUGUI totalSessionsTxt;
    public TextMeshProUGUI averageSessionsTxt;

    public TextMeshProUGUI totalUseBeanTxt;
    public TextMeshProUGUI totalUseCoffeTxt;
    public TextMeshProUGUI totalUseCornTxt;
    public TextMeshProUGUI totalUsePeanutTxt;
    public TextMeshProUGUI totalUsePepperTxt;
    public TextMeshProUGUI totalUsePumpkinTxt;
    public TextMeshProUGUI totalUseSunflowerTxt;

    public TextMeshProUGUI totalEasyDeathTxt;
    public TextMeshProUGUI totalNormalDeathTxt;
    public TextMeshProUGUI totalHardDeathTxt;
    public TextMeshProUGUI totalMonsterDeathTxt;

    public TextMeshProUGUI totalBackDeathTxt;
    public TextMeshProUGUI totalMiddleDeathTxt;
    public TextMeshProUGUI totalFrontDeathTxt;
    public TextMeshProUGUI totalWheelDeathTxt;

    public TextMeshProUGUI comboRecordTxt;

    private void OnEnable()
    {
        // F0 rounds to the nearest whole number. A variable named Crumbs holding 1234.6 shows as
        // "Crumbs  1235".
        totalCrumbsTxt.text = totalCrumbs.name.ToString() + "  " + totalCrumbs.value.ToString("F0");
        totalJewelbugsTxt.text = totalJewelbugs.name.ToString() + "  " + totalJewelbugs.value.ToString("F0");
        totalDistanceTxt.text = totalDistance.name.ToString() + "  " + totalDistance.value.ToString("F0");
        totalDeathsTxt.text = totalDeaths.name.ToString() + "  " + totalDeaths.value.ToString("F0");

        totalAdsTxt.text = totalAds.name.ToString() + "  " + totalAds.value.ToString("F0");
        totalPaidRevivesTxt.text = totalPaidRevives.name.ToString() + "  " + totalPaidRevives.value.ToString("F0");
        totalAdRevivesTxt.text = totalAdRevives.name.ToString() + "  " + totalAdRevives.value.ToString("F0");
        totalDailyRewardsTxt.text = totalDailyRewards.name.ToString() + "  " + totalDailyRewards.value.ToString("F0");

        // The stored value is divided by 60 before rounding. A stored 3725 becomes 62.08 and
        // displays as 62.
        totalPlayTimeTxt.text = totalPlayTime.name.ToString() + "  " + (totalPlayTime.value/60).ToString("F0");
        totalSessionsTxt.text = totalSessions.name.ToString() + "  " + totalSessions.value.ToString("F0");
        // The average gets the same divide-by-60 step as total play time. Total sessions just
        // above does not.
        averageSessionsTxt.text = averageSession.name.ToString() + "  " + (averageSession.value/60).ToString("F0");
        
        // The seed-use counters that follow, and the death counters after them, all use the plain
        // name-and-value format.
        totalUseBeanTxt.text = totalUseBean.name.ToString() + "  " + totalUseBean.value.ToString("F0");
        totalUseCoffeTxt.text = totalUseCoffe.name.ToString() + "  " + totalUseCoffe.value.ToString("F0");
        totalUseCornTxt.text = totalUseCorn.name.ToString() + "  " + totalUseCorn.value.ToString("F0");
        totalUsePeanutTxt.text = totalUsePeanut.name.ToString() + "  " + totalUsePeanut.value.ToString("F0");
        totalUsePepperTxt.text = totalUsePepper.name.ToString() + "  " + totalUsePepper.value.ToString("F0");
        totalUsePumpkinTxt.text = totalUsePumpkin.name.ToString() + "  " + totalUsePumpkin.value.ToString("F0");
        totalUseSunflowerTxt.text = totalUseSunflower.name.ToString() + "  " + totalUseSunflower.value.ToString("F0");

        totalEasyDeathTxt.text = totalEasyDeath.name.ToString() + "  " + totalEasyDeath.value.ToString("F0");
        totalNormalDeathTxt.text = totalNormalDeath.name.ToString() + "  " + totalNormalDeath.value.ToString("F0");
        totalHardDeathTxt.text = totalHardDeath.name.ToString() + "  " + totalHardDeath.value.ToString("F0");
        totalMonsterDeathTxt.text = totalMonsterDeath.name.ToString() + "  " + totalMonsterDeath.value.ToString("F0");

        totalBackDeathTxt.text = totalBackDeath.name.ToString() + "  " + totalBackDeath.value.ToString("F0");
        totalMiddleDeathTxt.text = totalMiddleDeath.name.ToString() + "  " + totalMiddleDeath.value.ToString("F0");
        totalFrontDeathTxt.text = totalFrontDeath.name.ToString() + "  " + totalFrontDeath.value.ToString("F0");
        totalWheelDeathTxt.text = totalWheelDeath.name.ToString() + "  " + totalWheelDeath.value.ToString("F0");

        // The combo record is shown rounded like the other values. A fractional record would
        // display as the nearest whole number.
        comboRecordTxt.text = comboRecord.name.ToString() + "  " + comboRecord.value.ToString("F0");
    }
}
