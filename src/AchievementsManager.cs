/*
 * Turns gameplay counters and one-off events into achievement reports through Unity's Social API.
 * When a report succeeds, it unlocks a level on one of twenty-one HistoryCrumb fields. Awake keeps
 * one live instance in the static field, so other code reaches the reward methods through it.
 * Counter-based methods read a FloatVariable's value, test fixed tiers from highest to lowest, and
 * report every tier the value exceeds at 100 percent; event methods report one achievement with no
 * check. Every public reward method reports nothing unless the local user is authenticated, and
 * HistoryCrumb levels are unlocked only inside the success callback.
 */
using UnityEngine;



/// <summary>
/// References its counters and HistoryCrumb objects through public fields set outside this class.
/// Its methods only read each counter's value and nothing here watches for changes, so the code
/// that raises a counter has to call the matching Give method afterwards for a new tier to be
/// reported.
/// </summary>
public class AchievementsManager : MonoBehaviour
{
    #region Public Variables
    
    /// <summary>
    /// Set by the first instance to run Awake; any later instance destroys itself, so callers use
    /// this field to reach the one that was kept.
    /// </summary>
    public static AchievementsManager instance;



    /// <summary>
    /// Each counter here feeds its own Give method, which compares the value against four fixed
    /// tiers.
    /// </summary>
    [Header("Variables")]
    public FloatVariable totalCrumbs;
    /// <summary>
    /// Read by GiveJewelbugReward; its tiers pass above 0, 19, 499 and 999.
    /// </summary>
    public FloatVariable totalJewelbug;
    /// <summary>
    /// Read by GiveDistanceReward; its tiers pass above 99, 499, 999 and 1999.
    /// </summary>
    public FloatVariable totalDistance;

    /// <summary>
    /// Each difficulty counter has its own method, and all four use the same tiers: above 5, 19, 49
    /// and 99.
    /// </summary>
    [Header("Deaths")]
    public FloatVariable totalDeathsEasy;
    public FloatVariable totalDeathsNormal;
    public FloatVariable totalDeathsHard;
    public FloatVariable totalDeathsMonster;

    /// <summary>
    /// Both revive counters share the tiers above 0, 19, 49 and 99, so a single revive already
    /// reaches the novice tier.
    /// </summary>
    [Header("Revive")]
    public FloatVariable totalAdRevive;
    public FloatVariable totalPaidRevive;

    /// <summary>
    /// Tiers for this count pass above 0, 99, 499 and 999.
    /// </summary>
    [Header("Ads")]
    public FloatVariable totalAds;

    /// <summary>
    /// Each shop counter has a single tier, reported once the value passes 19.
    /// </summary>
    [Header("Shop Interactions")]
    public FloatVariable shopInteractionsItems;
    public FloatVariable shopInteractionsSkins;

    /// <summary>
    /// Each item-use counter has a single tier above 9 and unlocks its own level on HC5: bean 1,
    /// coffe 2, corn 3, peanut 4, pepper 5, pumpkin 6, sunflower 7. Pepper and pumpkin therefore do
    /// not follow the order of these fields.
    /// </summary>
    [Header("Items Use")]
    public FloatVariable beanUse;
    public FloatVariable coffeUse;
    public FloatVariable cornUse;
    public FloatVariable peanutUse;
    public FloatVariable pumpkinUse;
    public FloatVariable pepperUse;
    public FloatVariable sunflowerUse;


    [Header("History Crumbs")]
    [Space(20)]
    public HistoryCrumb HC1;
    /// <summary>
    /// Levels 1 to 4 come from the first death, first back death, first front death and first
    /// middle death reports.
    /// </summary>
    public HistoryCrumb HC2;
    public HistoryCrumb HC3;
    /// <summary>
    /// Level 1 comes from the paid-revive novice tier, 2 from the ads novice tier, 3 from the first
    /// double reward and 4 from the first weekly reward.
    /// </summary>
    public HistoryCrumb HC4;
    public HistoryCrumb HC5;
    public HistoryCrumb HC6;
    public HistoryCrumb HC7;
    /// <summary>
    /// Level 1 comes from the paid-revive hero tier, 2 from the ads hero tier, 3 from the ghost
    /// skin and 4 from the yellow rat skin.
    /// </summary>
    public HistoryCrumb HC8;
    /// <summary>
    /// The wizard G, S, L and C skins unlock levels 1 to 4 in that order.
    /// </summary>
    public HistoryCrumb HC9;
    /// <summary>
    /// HC10 to HC14 each hold two skins. The first plain skin unlocks level 1 and its especial
    /// version level 2; the second plain skin unlocks level 3 and its especial version level 4. The
    /// pairs are Robot and Pardalwan, Plumber and Hedgehog, Warrior Z and Retro, Spy and EatEat,
    /// and Gangster and Triple Deluxe.
    /// </summary>
    public HistoryCrumb HC10;
    public HistoryCrumb HC11;
    public HistoryCrumb HC12;
    public HistoryCrumb HC13;
    public HistoryCrumb HC14;
    /// <summary>
    /// The especial yellow rat, ghost and wizard skins unlock levels 1, 2 and 3.
    /// </summary>
    public HistoryCrumb HC15;
    public HistoryCrumb HC16;
    public HistoryCrumb HC17;
    /// <summary>
    /// Level 1 comes from the paid-revive king tier, 2 from the ads king tier, 3 from the ads
    /// legend tier and 4 from the paid-revive legend tier.
    /// </summary>
    public HistoryCrumb HC18;
    /// <summary>
    /// The item shop, skin shop and hot wheel death reports unlock levels 1, 2 and 3.
    /// </summary>
    public HistoryCrumb HC19;
    public HistoryCrumb HC20;
    public HistoryCrumb HC21;


    #endregion




    #region Unity Methods
    /// <summary>
    /// Runs on each instance as it wakes. The first instance claims the static slot; any other is
    /// destroyed together with its whole GameObject, not just this component.
    /// </summary>
    void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }

        // Tested after the assignment, so the first instance passes it and a second copy fails it
        // and is removed.
        if(instance != this)
        {
            Destroy(gameObject);
        }
    }





    #endregion






    #region Achievements

    #region Total Crumbs
    /// <summary>
    /// Reports every crumb tier the total exceeds, highest first. For a total of 12000, the hero
    /// and novice checks pass, so two reports go out and HC6 and HC1 each get level 1 on success;
    /// the king and legend checks are skipped.
    /// </summary>
    public void GiveTotalCrumbsReward()
    {
        // Without an authenticated user nothing is reported and the else branch does nothing.
        // Nothing here retries, so a call made before sign-in has no lasting effect.
        if(Social.localUser.authenticated)
        {
            if(totalCrumbs.value > 99999)
            {
                // Progress 100 marks the achievement complete. Calling again once it is complete
                // sends the report again and, on success, repeats the UnlockLevel call.
                Social.ReportProgress("ACHIEVEMENT_ID_CRUMB_LEGEND", 100.0f,
                (bool success) =>
                {
                    // The callback gets the platform's result; on false, the HistoryCrumb level
                    // stays as it was.
                    if(success)
                    {
                        HC20.UnlockLevel(1);
                    }
                }
                );
            }

            // This is not an else-if, so a total high enough for legend also passes here and gets
            // the king report too.
            if(totalCrumbs.value > 49999)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_CRUMB_KING", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC16.UnlockLevel(1);
                    }
                }
                );
            }

            if(totalCrumbs.value > 9999)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_CRUMB_HERO", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                      HC6.UnlockLevel(1);
                    }
                }
                );
            }

            if(totalCrumbs.value > 999)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_CRUMB_NOVICE", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC1.UnlockLevel(1);
                    }
                }
                );
            }

        } else {

        }
    }


    #endregion


    #region Total Jewelbug
    /// <summary>
    /// Uses the same tier chain as crumbs with lower cuts. For whole counts, any jewelbug reaches
    /// novice, 20 reaches hero, 500 king and 1000 legend. A count of 25 reports hero and novice,
    /// unlocking level 2 on HC6 and HC1.
    /// </summary>
    public void GiveJewelbugReward()
    {
        if(Social.localUser.authenticated)
        {
            if(totalJewelbug.value > 999)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_JEWELBUG_LEGEND", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC20.UnlockLevel(2);
                    }
                }
                );
            }

            if(totalJewelbug.value > 499)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_JEWELBUG_KING", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC16.UnlockLevel(2);
                    }
                }
                );
            }

            if(totalJewelbug.value > 19)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_JEWELBUG_HERO", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC6.UnlockLevel(2);
                    }
                }
                );
            }

            // A zero or negative value fails every check, so nothing is reported.
            if(totalJewelbug.value > 0)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_JEWELBUG_NOVICE", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC1.UnlockLevel(2);
                    }
                }
                );
            }

        } else {

        }
    }


    #endregion


    #region Total Distance
    /// <summary>
    /// Tiers pass above 99, 499, 999 and 1999. A distance of 750 passes the hero and novice checks,
    /// so HC6 and HC1 get level 3 on success.
    /// </summary>
    public void GiveDistanceReward()
    {
        if(Social.localUser.authenticated)
        {
            if(totalDistance.value > 1999)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_TINYTRAVELER_LEGEND", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC20.UnlockLevel(3);
                    }
                }
                );
            }

            if(totalDistance.value > 999)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_TINYTRAVELER_KING", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                      HC16.UnlockLevel(3);
                    }
                }
                );
            }

            if(totalDistance.value > 499)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_TINYTRAVELER_HERO", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                        HC6.UnlockLevel(3);
                    }
                }
                );
            }

            if(totalDistance.value > 99)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_TINYTRAVELER_NOVICE", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                     HC1.UnlockLevel(3);
                    }
                }
                );
            }

        } else {

        }
    }


    #endregion


    #endregion

    #region Total Deaths





    #region Easy Deaths Count
    /// <summary>
    /// Death tiers pass above 5, 19, 49 and 99, so six easy deaths are the first count to report
    /// anything. A count of 60 reports king, hero and novice in that order.
    /// </summary>
    public void GiveDeathCountEasyReward()
    {
        if(Social.localUser.authenticated)
        {
            if(totalDeathsEasy.value > 99)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_GENTLELOSER_LEGEND", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                        // For deaths, LEGEND, KING, HERO and NOVICE use HC21, HC17, HC7 and HC3, with
                        // level 1 for easy, 2 normal, 3 hard and 4 monster.
                        HC21.UnlockLevel(1);
                    }
                }
                );
            }

            if(totalDeathsEasy.value > 49)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_GENTLELOSER_KING", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC17.UnlockLevel(1);
                    }
                }
                );
            }

            if(totalDeathsEasy.value > 19)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_GENTLELOSER_HERO", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                        HC7.UnlockLevel(1);
                    }
                }
                );
            }

            if(totalDeathsEasy.value > 5)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_GENTLELOSER_NOVICE", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC3.UnlockLevel(1);
                    }
                }
                );
            }

        } else {

        }
    }

    #endregion


    #region Normal Deaths Count
    /// <summary>
    /// Same tiers as the easy method, applied to the normal counter at level 2. An unauthenticated
    /// call logs a message instead of reporting.
    /// </summary>
    public void GiveDeathCountNormalReward()
    {
        if(Social.localUser.authenticated)
        {
            if(totalDeathsNormal.value > 99)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_CASUALLOSER_LEGEND", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                        HC21.UnlockLevel(2);
                    }
                }
                );
            }

            if(totalDeathsNormal.value > 49)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_CASUALLOSER_KING", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC17.UnlockLevel(2);
                    }
                }
                );
            }

            if(totalDeathsNormal.value > 19)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_CASUALLOSER_HERO", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                        HC7.UnlockLevel(2);
                    }
                }
                );
            }

            if(totalDeathsNormal.value > 5)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_CASUALLOSER_NOVICE", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC3.UnlockLevel(2);
                    }
                }
                );
            }

        } else {

            Debug.Log("Player Not Logged In");
        }
    }
    #endregion


    #region Hard Deaths Count
    /// <summary>
    /// Hard-difficulty version of the death tiers at level 3; it also logs when the user is not
    /// signed in.
    /// </summary>
    public void GiveDeathCountHardReward()
    {
        if(Social.localUser.authenticated)
        {
            if(totalDeathsHard.value > 99)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_HEAVYLOSER_LEGEND", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                        HC21.UnlockLevel(3);
                    }
                }
                );
            }

            if(totalDeathsHard.value > 49)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_HEAVYLOSER_KING", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC17.UnlockLevel(3);
                    }
                }
                );
            }

            if(totalDeathsHard.value > 19)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_HEAVYLOSER_HERO", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                        HC7.UnlockLevel(3);
                    }
                }
                );
            }

            if(totalDeathsHard.value > 5)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_HEAVYLOSER_NOVICE", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC3.UnlockLevel(3);
                    }
                }
                );
            }

        } else {

            Debug.Log("Player Not Logged In");
        }
    }
    #endregion


    #region Monster Deaths Count
    /// <summary>
    /// Monster version of the death tiers at level 4. Its else branch is empty, so an
    /// unauthenticated call leaves no log.
    /// </summary>
    public void GiveDeathCountMonsterReward()
    {
        if(Social.localUser.authenticated)
        {
            if(totalDeathsMonster.value > 99)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_DARKGIVER_LEGEND", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                        HC21.UnlockLevel(4);
                    }
                }
                );
            }

            if(totalDeathsMonster.value > 49)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_DARKGIVER_KING", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC17.UnlockLevel(4);
                    }
                }
                );
            }

            if(totalDeathsMonster.value > 19)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_DARKGIVER_HERO", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                        HC7.UnlockLevel(4);
                    }
                }
                );
            }

            if(totalDeathsMonster.value > 5)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_DARKGIVER_NOVICE", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC3.UnlockLevel(4);
                    }
                }
                );
            }

        } else {

        }
    }

    /// <summary>
    /// An event achievement with no counter check. Every authenticated call reports it, so the
    /// caller decides when the event happened; success unlocks HC19 level 3.
    /// </summary>
    public void GiveHotWheelDeathReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_HOTWHEEL_DEATH", 100.0f,
            (bool success) =>
            {
                if(success)
                {
               HC19.UnlockLevel(3);
                }
            }
            );

        }
    }

    #endregion


    #region First Die Type

    /// <summary>
    /// Each first-death method reports one event and unlocks one HC2 level. None checks a counter,
    /// so repeated calls repeat the report and, on success, the unlock.
    /// </summary>
    public void GiveFirstDeathReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_FIRST_DEATH", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                  HC2.UnlockLevel(1);
                }
            }
            );

        }
    }

    /// <summary>
    /// Back-death variant; success unlocks HC2 level 2.
    /// </summary>
    public void GiveFirstBackDeathReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_FIRST_BACK_DEATH", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                  HC2.UnlockLevel(2);
                }
            }
            );

        }
    }

    /// <summary>
    /// Front-death variant; success unlocks HC2 level 3.
    /// </summary>
    public void GiveFirstFrontDeathReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_FIRST_FRONT_DEATH", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                  HC2.UnlockLevel(3);
                }
            }
            );

        }
    }

    /// <summary>
    /// Middle-death variant; success unlocks HC2 level 4.
    /// </summary>
    public void GiveFirstMiddleDeathReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_FIRST_MIDDLE_DEATH", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                   HC2.UnlockLevel(4);
                }
            }
            );

        }
    }

    #endregion


    #endregion

    #region Total Revives





    #region Revive Ad
    /// <summary>
    /// Uses the same HC1, HC6, HC16 and HC20 chain as crumbs, at level 4. With tiers above 0, 19,
    /// 49 and 99, 30 ad revives report hero and novice.
    /// </summary>
    public void GiveAdReviveReward()
    {
        if(Social.localUser.authenticated)
        {
            if(totalAdRevive.value > 99)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_LASTBREATH_LEGEND", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                        HC20.UnlockLevel(4);
                    }
                }
                );
            }

            if(totalAdRevive.value > 49)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_LASTBREATH_KING", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC16.UnlockLevel(4);
                    }
                }
                );
            }

            if(totalAdRevive.value > 19)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_LASTBREATH_HERO", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                        HC6.UnlockLevel(4);
                    }
                }
                );
            }

            if(totalAdRevive.value > 0)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_LASTBREATH_NOVICE", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC1.UnlockLevel(4);
                    }
                }
                );
            }

        } else {

        }
    }
    #endregion


    #region Paid Revive
    /// <summary>
    /// Tiers match the ad revive method. Novice unlocks HC4 level 1, hero HC8 level 1, king HC18
    /// level 1 and legend HC18 level 4. A count of 120 therefore unlocks HC18 at both level 4 and
    /// level 1 if both reports succeed.
    /// </summary>
    public void GivePaidReviveReward()
    {
        if(Social.localUser.authenticated)
        {
            if(totalPaidRevive.value > 99)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_GODSEND_LEGEND", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                        HC18.UnlockLevel(4);
                    }
                }
                );
            }

            if(totalPaidRevive.value > 49)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_GODSEND_KING", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC18.UnlockLevel(1);
                    }
                }
                );
            }

            if(totalPaidRevive.value > 19)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_GODSEND_HERO", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                        HC8.UnlockLevel(1);
                    }
                }
                );
            }

            if(totalPaidRevive.value > 0)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_GODSEND_NOVICE", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC4.UnlockLevel(1);
                    }
                }
                );
            }

        } else {

        }
    }
    #endregion


    #endregion

    #region Total Ads





    #region All Ads
    /// <summary>
    /// Tiers above 0, 99, 499 and 999 unlock HC4 level 2, HC8 level 2, HC18 level 2 and HC18 level
    /// 3. For example, 600 ads pass king, hero and novice and send three reports.
    /// </summary>
    public void GiveTotalAdsReward()
    {
        if(Social.localUser.authenticated)
        {
            if(totalAds.value > 999)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_COMMANDER_LEGEND", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                        HC18.UnlockLevel(3);
                    }
                }
                );
            }

            if(totalAds.value > 499)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_COMMANDER_KING", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC18.UnlockLevel(2);
                    }
                }
                );
            }

            if(totalAds.value > 99)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_COMMANDER_HERO", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                        HC8.UnlockLevel(2);
                    }
                }
                );
            }

            if(totalAds.value > 0)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_COMMANDER_NOVICE", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC4.UnlockLevel(2);
                    }
                }
                );
            }

        } else {

            Debug.Log("Player Not Logged In");
        }
    }
    #endregion


    #endregion

    #region Shop Interactions




    #region Items
    /// <summary>
    /// A single tier: the report goes out once the counter passes 19, and every later call with the
    /// value still above 19 reports again.
    /// </summary>
    public void GiveItemShopInteractionsReward()
    {
        if(Social.localUser.authenticated)
        {
            if(shopInteractionsItems.value > 19)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_ITEM_SHOP_INTERACTIONS", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                        HC19.UnlockLevel(1);
                    }
                }
                );
            }

        } else {

            Debug.Log("Player Not Logged In");
        }
    }
    #endregion


    #region Skins
    /// <summary>
    /// Same single tier, applied to the skin counter, unlocking HC19 level 2. Here an
    /// unauthenticated call leaves no log.
    /// </summary>
    public void GiveSkinShopInteractionsReward()
    {
        if(Social.localUser.authenticated)
        {
            if(shopInteractionsSkins.value > 19)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_SKIN_SHOP_INTERACTIONS", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                        HC19.UnlockLevel(2);
                    }
                }
                );
            }

        } else {

        }
    }
    #endregion


    #endregion


    #region Items Use


    /// <summary>
    /// Each item-use method has the same shape. Above 9 uses, it reports the item's achievement and
    /// unlocks that item's HC5 level; at 9 or fewer, nothing is sent even when signed in.
    /// </summary>
    public void GiveBeanUseReward()
    {
        if(Social.localUser.authenticated)
        {
            if(beanUse.value > 9)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_BEAN_USE", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                      HC5.UnlockLevel(1);
                    }
                }
                );
            }
        } else {

            Debug.Log("Player Not Logged In");
        }
    }


    /// <summary>
    /// Reads coffeUse and reports the coffee achievement ID; success unlocks HC5 level 2.
    /// </summary>
    public void GiveCoffeUseReward()
    {
        if(Social.localUser.authenticated)
        {
            if(coffeUse.value > 9)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_COFFEE_USE", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                        HC5.UnlockLevel(2);
                    }
                }
                );
            }
        } else {

            Debug.Log("Player Not Logged In");
        }
    }


    /// <summary>
    /// Corn uses the same single tier and unlocks HC5 level 3.
    /// </summary>
    public void GiveCornUseReward()
    {
        if(Social.localUser.authenticated)
        {
            if(cornUse.value > 9)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_CORN_USE", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC5.UnlockLevel(3);
                    }
                }
                );
            }
        } else {

            Debug.Log("Player Not Logged In");
        }
    }


    /// <summary>
    /// Peanut uses the same single tier and unlocks HC5 level 4.
    /// </summary>
    public void GivePeanutUseReward()
    {
        if(Social.localUser.authenticated)
        {
            if(peanutUse.value > 9)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_PEANUT_USE", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                      HC5.UnlockLevel(4);
                    }
                }
                );
            }
        } else {

            Debug.Log("Player Not Logged In");
        }
    }


    /// <summary>
    /// Pepper uses the same single tier and unlocks HC5 level 5.
    /// </summary>
    public void GivePepperUseReward()
    {
        if(Social.localUser.authenticated)
        {
            if(pepperUse.value > 9)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_PEPPER_USE", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                      HC5.UnlockLevel(5);
                    }
                }
                );
            }
        } else {

            Debug.Log("Player Not Logged In");
        }
    }


    /// <summary>
    /// Pumpkin uses the same single tier and unlocks HC5 level 6.
    /// </summary>
    public void GivePumpkinUseReward()
    {
        if(Social.localUser.authenticated)
        {
            if(pumpkinUse.value > 9)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_PUMPKIN_USE", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                        HC5.UnlockLevel(6);
                    }
                }
                );
            }
        } else {

            Debug.Log("Player Not Logged In");
        }
    }



    /// <summary>
    /// Sunflower uses the same single tier and unlocks HC5 level 7, the highest HC5 level used
    /// here.
    /// </summary>
    public void GiveSunflowerUseReward()
    {
        if(Social.localUser.authenticated)
        {
            if(sunflowerUse.value > 9)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_SUNFLOWER_USE", 100.0f,
                (bool success) =>
                {
                    if(success)
                    {
                       HC5.UnlockLevel(7);
                    }
                }
                );
            }
        } else {

            Debug.Log("Player Not Logged In");
        }
    }


    #endregion

    #region First Reward







    #region First Double Reward
    /// <summary>
    /// An event report with no threshold; success unlocks HC4 level 3.
    /// </summary>
    public void GiveFirstDoubleRewardReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_FIRST_DOUBLE_REWARD", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                  HC4.UnlockLevel(3);
                }
            }
            );

        }
    }
    #endregion


    #region First Weekly Reward
    /// <summary>
    /// An event report with no threshold; success unlocks HC4 level 4.
    /// </summary>
    public void GiveFirstWeeklyRewardReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_FIRST_WEEKLY_REWARD", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                  HC4.UnlockLevel(4);
                }
            }
            );

        }
    }
    #endregion

    #endregion


    #region Skins






    #region Normal Skins
    /// <summary>
    /// Each skin method reports one achievement per call, checking only authentication, so the
    /// caller decides when a skin counts as earned. The ghost skin unlocks HC8 level 3.
    /// </summary>
    public void GiveGhostSkinReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_GHOST_SKIN", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                    HC8.UnlockLevel(3);
                }
            }
            );

        }
    }


    #region Wizard
    /// <summary>
    /// The four wizard variants unlock HC9 levels 1 to 4 in the order G, S, L, C; this one unlocks
    /// level 1.
    /// </summary>
    public void GiveWizardGSkinReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_WIZARD_G_SKIN", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                  HC9.UnlockLevel(1);
                }
            }
            );

        }
    }


    /// <summary>
    /// The wizard S skin unlocks HC9 level 2.
    /// </summary>
    public void GiveWizardSSkinReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_WIZARD_S_SKIN", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                   HC9.UnlockLevel(2);
                }
            }
            );

        }
    }


    /// <summary>
    /// The wizard L skin unlocks HC9 level 3.
    /// </summary>
    public void GiveWizardLSkinReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_WIZARD_L_SKIN", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                    HC9.UnlockLevel(3);
                }
            }
            );

        }
    }


    /// <summary>
    /// The wizard C skin unlocks HC9 level 4.
    /// </summary>
    public void GiveWizardCSkinReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_WIZARD_C_SKIN", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                   HC9.UnlockLevel(4);
                }
            }
            );

        }
    }
    #endregion



    /// <summary>
    /// The yellow rat skin shares HC8 with revive and ad tiers and takes level 4.
    /// </summary>
    public void GiveYellowRatSkinReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_YELLOW_RAT_SKIN", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                   HC8.UnlockLevel(4);
                }
            }
            );

        }
    }


    /// <summary>
    /// First plain skin on HC12; level 1.
    /// </summary>
    public void GiveWarriorZSkinReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_WARRIOR_Z_SKIN", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                  HC12.UnlockLevel(1);
                }
            }
            );

        }
    }


    /// <summary>
    /// First plain skin on HC11; level 1.
    /// </summary>
    public void GivePlumberSkinReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_PLUMBER_SKIN", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                   HC11.UnlockLevel(1);
                }
            }
            );

        }
    }


    /// <summary>
    /// Second plain skin on HC13; level 3.
    /// </summary>
    public void GiveEatEatSkinReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_EATEAT_SKIN", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                   HC13.UnlockLevel(3);
                }
            }
            );

        }
    }


    /// <summary>
    /// Second plain skin on HC11; level 3.
    /// </summary>
    public void GiveHedgehogSkinReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_HEDGEHOG_SKIN", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                   HC11.UnlockLevel(3);
                }
            }
            );

        }
    }


    /// <summary>
    /// Second plain skin on HC10; level 3.
    /// </summary>
    public void GivePardalwanSkinReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_PARDALWAN_SKIN", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                  HC10.UnlockLevel(3);
                }
            }
            );

        }
    }


    /// <summary>
    /// First plain skin on HC14; level 1.
    /// </summary>
    public void GiveGangsterSkinReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_GANGSTER_SKIN", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                  HC14.UnlockLevel(1);
                }
            }
            );

        }
    }


    /// <summary>
    /// First plain skin on HC13; level 1.
    /// </summary>
    public void GiveSpySkinReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_SPY_SKIN", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                   HC13.UnlockLevel(1);
                }
            }
            );

        }
    }


    /// <summary>
    /// First plain skin on HC10; level 1.
    /// </summary>
    public void GiveRobotSkinReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_ROBOT_SKIN", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                  HC10.UnlockLevel(1);
                }
            }
            );

        }
    }


    /// <summary>
    /// Second plain skin on HC12; level 3.
    /// </summary>
    public void GiveRetroSkinReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_RETRO_SKIN", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                  HC12.UnlockLevel(3);
                }
            }
            );

        }
    }


    /// <summary>
    /// Second plain skin on HC14; level 3.
    /// </summary>
    public void GiveTripleDeluxeSkinReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_TRIPLE_DELUXE_SKIN", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                    HC14.UnlockLevel(3);
                }
            }
            );

        }
    }


    #endregion



    #region Especial Skins









    /// <summary>
    /// Especial skin methods have the same shape as the plain ones. Ghost, yellow rat and wizard
    /// especial go to HC15; the rest share an HC field with their plain skin at level 2 or 4. This
    /// one unlocks HC15 level 2.
    /// </summary>
    public void GiveGhostSkinEspecialReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_GHOST_SKIN_ESPECIAL", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                    HC15.UnlockLevel(2);
                }
            }
            );

        }
    }


    #region Wizard
    
    /// <summary>
    /// A single especial wizard method, unlike the four plain wizard methods; success unlocks HC15
    /// level 3.
    /// </summary>
    public void GiveWizardSkinEspecialReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_WIZARD_SKIN_ESPECIAL", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                  HC15.UnlockLevel(3);
                }
            }
            );

        }
    }

    #endregion


    /// <summary>
    /// Success unlocks HC15 level 1.
    /// </summary>
    public void GiveYellowRatSkinEspecialReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_YELLOW_RAT_SKIN_ESPECIAL", 100.0f,
            (bool success) =>
            {
                if(success)
                {

                   HC15.UnlockLevel(1);
                }
            }
            );

        }
    }


    /// <summary>
    /// Pairs with the plain Warrior Z skin; HC12 level 2.
    /// </summary>
    public void GiveWarriorZSkinEspecialReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_WARRIOR_Z_SKIN_ESPECIAL", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                  HC12.UnlockLevel(2);
                }
            }
            );

        }
    }


    /// <summary>
    /// Pairs with the plain Plumber skin; HC11 level 2.
    /// </summary>
    public void GivePlumberSkinEspecialReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_PLUMBER_SKIN_ESPECIAL", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                    HC11.UnlockLevel(2);
                }
            }
            );

        }
    }


    /// <summary>
    /// Pairs with the plain EatEat skin; HC13 level 4.
    /// </summary>
    public void GiveEatEatSkinEspecialReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_EATEAT_SKIN_ESPECIAL", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                   HC13.UnlockLevel(4);
                }
            }
            );

        }
    }


    /// <summary>
    /// Pairs with the plain Hedgehog skin; HC11 level 4.
    /// </summary>
    public void GiveHedgehogSkinEspecialReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_HEDGEHOG_SKIN_ESPECIAL", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                   HC11.UnlockLevel(4);
                }
            }
            );

        }
    }


    /// <summary>
    /// Pairs with the plain Pardalwan skin; HC10 level 4.
    /// </summary>
    public void GivePardalwanSkinEspecialReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_PARDALWAN_SKIN_ESPECIAL", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                  HC10.UnlockLevel(4);
                }
            }
            );

        }
    }


    /// <summary>
    /// Pairs with the plain Gangster skin; HC14 level 2.
    /// </summary>
    public void GiveGangsterSkinEspecialReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_GANGSTER_SKIN_ESPECIAL", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                    HC14.UnlockLevel(2);
                }
            }
            );

        }
    }


    /// <summary>
    /// Pairs with the plain Spy skin; HC13 level 2.
    /// </summary>
    public void GiveSpySkinEspecialReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_SPY_SKIN_ESPECIAL", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                    HC13.UnlockLevel(2);
                }
            }
            );

        }
    }


    /// <summary>
    /// Pairs with the plain Robot skin; HC10 level 2.
    /// </summary>
    public void GiveRobotSkinEspecialReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_ROBOT_SKIN_ESPECIAL", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                  HC10.UnlockLevel(2);
                }
            }
            );

        }
    }


    /// <summary>
    /// Pairs with the plain Retro skin; HC12 level 4.
    /// </summary>
    public void GiveRetroSkinEspecialReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_RETRO_SKIN_ESPECIAL", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                    HC12.UnlockLevel(4);
                }
            }
            );

        }
    }


    /// <summary>
    /// Pairs with the plain Triple Deluxe skin; HC14 level 4.
    /// </summary>
    public void GiveTripleDeluxeSkinEspecialReward()
    {
        if(Social.localUser.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_TRIPLE_DELUXE_SKIN_ESPECIAL", 100.0f,
            (bool success) =>
            {
                if(success)
                {
                    HC14.UnlockLevel(4);
                }
            }
            );

        }
    }

    #endregion
    
    #endregion
}
