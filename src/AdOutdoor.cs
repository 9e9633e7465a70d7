using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Audio;
using EZCameraShake;
using UnityEngine.Advertisements;

#region ================
/// <summary>
/// Pools three rewarded-ad billboards, scrolls one in at a time and runs each granted bonus for a
/// set distance. Index 1 is double crumbs, 2 is lives and 3 is increased crumbs; ShowAd, ResetPos,
/// GiveRewardGold and the result callbacks all rely on this mapping.
/// </summary>
public class AdOutdoor : MonoBehaviour {

    /// ==!!== WARNING ==!!== ///
    /// DO NOT ALTER THE ORDER OF INDEXERS IN THIS SCRIPT
    
    // --------------------------- //
    // >> On the Skins header, drag SkinInventory prefab from scenes.
    [Header("Skins")]
    public SkinInventory skinInventory;

    [Header("Global Variables")]
    public FloatVariable globalScroolSpeed;// Ground scroll speed val
    public BoolVariable isScrolling;

    // --------------------------- //
    // Vehicle disable/active
    public BoolVariable vehicleActive;


    // AD BREAK Variables //
    // All ad break settings are split into three
    // This is because each one performs a different
    // function
    // ------------------ //
    private float timer; // timer between outdoor spawn checks

    [Header("Analytics Variables")]
    public string currentOutdoor;
    public int currentDistance;

    [Space(20)]
    public GameObject outdoorPrefabDouble;
    public GameObject outdoorPrefabLife;
    public GameObject outdoorPrefabDistance;

    public BoolVariable outdoorActive;

    public GameEvent returnFromAd;

    [Space(20)]
    public FloatVariable distance; // The distance of the game adding as the character runs

    //>>>>>>> Double Crumbs Vars >>>>>>>
    [Space(20)]
    public BoolVariable adDouble; // If true, the double crumbs mode is on
    //>>>>>>> Double Crumbs Vars >>>>>>>

    //>>>>>>>>>>>>> 3x Lives Vars <<<<<<<<<<
    public BoolVariable adLife; // If true, the increased time of lives is on
    //>>>>>>>>>>>>> 3x Lives Vars <<<<<<<<<<

    //>>>>>> Increased Crumbs Vars >>>>>>>>
    public BoolVariable adCrumbs;// If true, the increased crumb chance is on
    //>>>>>> Increased Crumbs Vars >>>>>>>>

    // Each rewared ad has its duration
    public float doubleDuration;
    public float lifeDuration;
    public float crumbsDuration;

    private GameObject outdoorHolder1;
    private GameObject outdoorHolder2;
    private GameObject outdoorHolder3;

    private GameObject outdoorDouble;
    private GameObject outdoorLife;
    private GameObject outdoorCrumbs;

    /// <summary>
    /// Each spawned slot overwrites this width, so after Start it holds the third billboard's width
    /// and all three billboards use it for placement and reset.
    /// </summary>
    private float outdoorColliderSize;

    private ScrollBackground scroll1;
    private ScrollBackground scroll2;
    private ScrollBackground scroll3;

    // For each distance sample, this bool and var are used
    // Dist 1, Dist 2 and Dist 3 are made for each active ad
	private bool sampleDistance1;
    private float startDistance1;

    private bool sampleDistance2;
    private float startDistance2;

    private bool sampleDistance3;
    private float startDistance3;

    // Distance sample for the margin between billboards
    private bool sampleDistanceMargin;
    private float startDistanceMargin;

    public BoolVariable doubleCalled;
    public BoolVariable lifeCalled;
    public BoolVariable crumbsCalled;

    public BoolVariable outdoorShown; // If true, an outdoor is being shown

    public GameEvent adShown;
    public GameEvent adLimit;

    [Space(20)]
    public float minDistanceMargin = 300f;

    private float deltaDistance;

    /// <summary>
    /// Random.Range(0, 100) returns an int from 0 to 99, so the test passes on probability + 1 of
    /// the 100 values; the default 1 passes on 0 and 1.
    /// </summary>
    public float probability = 1f;//Chance of spawning in percent => Random(0, 100) <= probability
	public float checkTimer = 10f; //Time between spawn checks
	public float scrollSpeed = 5f; //Scroll speed of a called outdoor
	public Vector2 outdoorPoolPos = new Vector2(15f, -35f);

    // The spawn function is made to be executed every fixed frame
    // / 3 = one exec every 3rd fixed frame, should be performance beneficial
    // It is not hardcoded though. If needed, adjust at will
    private int interval = 3;

    private bool adLoaded;

    private void Start ()
    {
        //This is my gameobject pooling method
        //The outdoors are spawned only once and
        //handled by a secondary script that
        //puts the prefab in place and scrolls it
        //once it is called. Sipmle as hell.
        SpawnOutdoor(outdoorPrefabDouble);
        SpawnOutdoor(outdoorPrefabLife);
        SpawnOutdoor(outdoorPrefabDistance);

        // outdoorActive is set once, when the request returns; until then it keeps whatever value
        // the asset already holds.
        StartCoroutine(CheckInternetConnection((isConnected) => {
            if (isConnected)
            {
                outdoorActive.value = true;
            }
            else
            {
                outdoorActive.value = false;
            }
        }));
    }

    /// <summary>
    /// Fills the first empty slot in the order double, life, crumbs, so the order of the calls in
    /// Start decides which prefab gets index 1, 2 or 3. A fourth call does nothing.
    /// </summary>
    public void SpawnOutdoor(GameObject outD)
    {
        if (outdoorDouble == null)
        {
            // Create sibling gameobject
            outdoorHolder1 = new GameObject("Outdoor Holder1");
            outdoorHolder1.transform.SetParent(gameObject.transform);

            // Instantiates the prefab inside the gameobject
            outdoorDouble = Instantiate(outD, outdoorHolder1.transform);
            // Add rigidbody to gameobject (needed for OnTriggerEnter)
            Rigidbody2D rb2D = outdoorHolder1.AddComponent<Rigidbody2D>();
            // Kinematic keeps gravity and collisions from moving the holder; only the scroll
            // script moves it.
            rb2D.bodyType = RigidbodyType2D.Kinematic;

            // adds box colider to child prefab
            // uses it to get the size of the sprite
            // without renderer interfaces
            BoxCollider2D bc2d = outdoorDouble.AddComponent<BoxCollider2D>();
            bc2d.isTrigger = true;
            outdoorColliderSize = bc2d.size.x;

            // Puts the parent just outside the camera
            // ready to come in once it is called
            outdoorHolder1.transform.position = outdoorPoolPos;

            //Add a background thats scrolls at the same speed as the ground
            scroll1 = outdoorHolder1.AddComponent<ScrollBackground>();
            scroll1.isScrolling = isScrolling;
            scroll1.globalScrollSpeed = globalScroolSpeed;
            scroll1.rb2d = rb2D;

            // But at the beginning of the game at zero speed
            scroll1.scrollSpeed = 0f;

            // Disable for it to be called once needed
            outdoorDouble.SetActive(false);
        }
        else if (outdoorLife == null)
        {
            outdoorHolder2 = new GameObject("Outdoor Holder2");
            outdoorHolder2.transform.SetParent(gameObject.transform);

            outdoorLife = Instantiate(outD, outdoorHolder2.transform);

            Rigidbody2D rb2D = outdoorHolder2.AddComponent<Rigidbody2D>();
            rb2D.bodyType = RigidbodyType2D.Kinematic;

            BoxCollider2D bc2d = outdoorLife.AddComponent<BoxCollider2D>();
            bc2d.isTrigger = true;

            outdoorColliderSize = bc2d.size.x;

            outdoorHolder2.transform.position = outdoorPoolPos;

            scroll2 = outdoorHolder2.AddComponent<ScrollBackground>();
            scroll2.isScrolling = isScrolling;
            scroll2.globalScrollSpeed = globalScroolSpeed;
            scroll2.rb2d = rb2D;
            scroll2.scrollSpeed = 0f;

            outdoorLife.SetActive(false);
        }
        else if(outdoorCrumbs == null)
        {
            outdoorHolder3 = new GameObject("Outdoor Holder3");
            outdoorHolder3.transform.SetParent(gameObject.transform);

            outdoorCrumbs = Instantiate(outD, outdoorHolder3.transform);

            Rigidbody2D rb2D = outdoorHolder3.AddComponent<Rigidbody2D>();
            rb2D.bodyType = RigidbodyType2D.Kinematic;

            BoxCollider2D bc2d = outdoorCrumbs.AddComponent<BoxCollider2D>();
            bc2d.isTrigger = true;

            outdoorColliderSize = bc2d.size.x;

            outdoorHolder3.transform.position = outdoorPoolPos;

            scroll3 = outdoorHolder3.AddComponent<ScrollBackground>();
            scroll3.isScrolling = isScrolling;
            scroll3.globalScrollSpeed = globalScroolSpeed;
            scroll3.rb2d = rb2D;
            scroll3.scrollSpeed = 0f;

            outdoorCrumbs.SetActive(false);
        }
    }

    private void FixedUpdate ()
    {
        // Time.frameCount counts rendered frames, so this gate depends on the render frame number
        // and not on the fixed step count.
        if(Time.frameCount % interval == 0)
        {
            // This bool resets the timer between an ad break and a billboard
            if (outdoorShown.value)
            {
                // While a billboard is out, spawning stays off until the player has run more than
                // minDistanceMargin from the first sample. With the default 300, a billboard shown
                // at 1000 allows the next check after 1300.
                if (!sampleDistanceMargin)
                {
                    startDistanceMargin = distance.value;
                    outdoorActive.value = false;
                    sampleDistanceMargin = true;
                }

                // Abs makes the gap count the same way whichever direction distance moves.
                deltaDistance = Mathf.Abs(distance.value - startDistanceMargin);

                if (deltaDistance > minDistanceMargin)
                {
                    outdoorActive.value = true;
                    sampleDistanceMargin = false;
                    outdoorShown.value = false;
                }
            }

            // Inside FixedUpdate, Time.deltaTime is the fixed step, and it is added only on calls
            // that pass the interval gate.
            if (outdoorActive.value == true)
            {
                // Finer way to handle time between outddor prefabs
                // Instead of a constant instantiation, there is a timer
                timer += Time.deltaTime;

                if (timer >= checkTimer) // Every timer fill, an outdoor is spawned
                {
                    // Then, probability of spawning that timer
                    if (Random.Range(0, 100) <= probability)
                    {
                        // Uglier chances order off checks, I know
                        // but this enables the selection of
                        // non-previously called advertisement
                        // The order of calls on chances of spawning are pre-established by level design

                        // First chance: 33%
                        if ((Random.Range(0, 100) <= 33) && (doubleCalled.value == false))
                        {
                            // The vehicle stays off while a billboard is on screen. It comes back
                            // when the billboard leaves or when a bonus starts.
                            CallOutdoorDouble();
                            vehicleActive.value = false;
                        }
                        // Second chance: 33%
                        else if ((Random.Range(0, 100) <= 66) && (lifeCalled.value == false))
                        {
                            // This branch rolls a new number and passes on 67 of the 100 values.
                            // It is reached only when the first roll failed or the double
                            // billboard was already called.
                            CallOutdoorLife();
                            vehicleActive.value = false;
                        }
                        // If both chances could not be met -> max 100%
                        // else the Increase Crumb chance is called
                        else if (crumbsCalled.value == false)
                        {
                            // If all three called flags are set, no billboard spawns, but the
                            // timer still resets.
                            CallOutdoorCrumbs();
                            vehicleActive.value = false;
                        }
                    }

                    // The timer resets whether or not anything spawned, so a failed roll waits a
                    // full checkTimer.
                    timer = 0f;
                }

                // They are all a variation of the same code
                // but the difference is needed to call each variable appropriately 
                if (outdoorDouble.transform.position.x < -(outdoorColliderSize - 6))
                {
                    // The child is tested, not the holder. With a width of 20, a billboard returns
                    // to the pool once its x drops below -14.
                    ResetPos(1);
                    vehicleActive.value = true;
                }

                if (outdoorLife.transform.position.x < -(outdoorColliderSize - 6))
                {
                    ResetPos(2);
                    vehicleActive.value = true;
                }

                if (outdoorCrumbs.transform.position.x < -(outdoorColliderSize - 6))
                {
                    ResetPos(3);
                    vehicleActive.value = true;
                }
            }

            // Sampling and constant distance check for every active ad effect
            // What it does, it counts distance while ad is active then return ad to off
            if (adDouble.value == true)
            {
                // The start point is sampled once per grant; CallOutdoorDouble clears
                // sampleDistance1 so the next grant starts counting from its own distance.
                if (sampleDistance1 == false)
                {
                    vehicleActive.value = true;
                    startDistance1 = distance.value;
                    sampleDistance1 = true;
                }

                float currentDistance = Mathf.Abs(distance.value - startDistance1);

                // The bonus lasts a distance, not a time. Starting at 1200 with doubleDuration
                // 500, it ends once distance passes 1700.
                if (currentDistance > doubleDuration)
                {
                    adDouble.value = false;
                }
            }
            if (adLife.value == true)
            {
                if (sampleDistance2 == false)
                {
                    vehicleActive.value = true;
                    startDistance2 = distance.value;
                    sampleDistance2 = true;
                }

                float currentDistance = Mathf.Abs(distance.value - startDistance2);

                if (currentDistance > lifeDuration)
                {
                    adLife.value = false;
                }
            }
            if (adCrumbs.value == true)
            {
                if (sampleDistance3 == false)
                {
                    vehicleActive.value = true;
                    startDistance3 = distance.value;
                    sampleDistance3 = true;
                }

                float currentDistance = Mathf.Abs(distance.value - startDistance3);

                if (currentDistance > crumbsDuration)
                {
                    adCrumbs.value = false;
                    // Clearing crumbsCalled lets the crumbs billboard be picked again; this class
                    // never clears doubleCalled or lifeCalled.
                    crumbsCalled.value = false;
                }
            }
        }
    }

    public void CallOutdoorDouble()
    {
        // Label for analytics only; nothing in this class reads it.
        currentOutdoor = "double";

        // Setting outdoorShown starts the distance margin in FixedUpdate and turns spawning off.
        outdoorShown.value = true;

        doubleCalled.value = true;
        outdoorDouble.SetActive(true);
        sampleDistance1 = false;

        scroll1.scrollSpeed = scrollSpeed;

        // The holder is placed at x equal to the billboard width and scrolls left at scrollSpeed
        // until the reset test in FixedUpdate sends it back.
        outdoorHolder1.transform.position = new Vector2(outdoorColliderSize, 0);
    }
    public void CallOutdoorLife()
    {
        currentOutdoor = "life";

        outdoorShown.value = true;

        lifeCalled.value = true;
        outdoorLife.SetActive(true);
        sampleDistance2 = false;

        scroll2.scrollSpeed = scrollSpeed;
        outdoorHolder2.transform.position = new Vector2(outdoorColliderSize, 0);
    }
    public void CallOutdoorCrumbs()
    {
        currentOutdoor = "crumbs";

        outdoorShown.value = true;

        crumbsCalled.value = true;
        outdoorCrumbs.SetActive(true);
        sampleDistance3 = false;

        scroll3.scrollSpeed = scrollSpeed;
        outdoorHolder3.transform.position = new Vector2(outdoorColliderSize, 0);
    }

    // This function resets the position of all prefab pre-instatiated
    // outdoors and disables the ones that are irrelevant to save resources
    private void ResetPos(int index)
    {
        // Indexes follow the spawn order in Start; any value outside 1 to 3 does nothing.
        if (index == 1)
        {
            outdoorHolder1.transform.position = outdoorPoolPos;
            outdoorDouble.SetActive(false);
            scroll1.scrollSpeed = 0f;
        }
        else if (index == 2)
        {
            outdoorHolder2.transform.position = outdoorPoolPos;
            outdoorLife.SetActive(false);
            scroll2.scrollSpeed = 0f;
        }
        else if (index == 3)
        {
            outdoorHolder3.transform.position = outdoorPoolPos;
            outdoorCrumbs.SetActive(false);
            scroll3.scrollSpeed = 0f;
        }
    }

    //What calls the ads
    public void ShowAd(int index)
    {
        // Gold owners get the bonus at once, with no ad and no loading wait.
        if (GoldVersionManager.instance.isGold)
        {
            GiveRewardGold(index);
        }
        else
        {
            // The distance is recorded only on the ad path, for analytics.
            currentDistance = Mathf.RoundToInt(distance.value);

            StartCoroutine(WaitForAd(index));
        }
    }
    public void GiveRewardGold(int index)
    {
        if (index == 1)
        {
            // The bonus flag is set before the events are raised, so listeners already see it on.
            adDouble.value = true;

            returnFromAd.Raise();
            adShown.Raise();

            ResetPos(1);
        }
        else if (index == 2)
        {
            adLife.value = true;

            returnFromAd.Raise();
            adShown.Raise();

            ResetPos(2);
        }
        else if (index == 3)
        {
            adCrumbs.value = true;

            returnFromAd.Raise();
            adShown.Raise();

            ResetPos(3);
        }
    }

    // The ads are called with the vanilla advertisement method
    // no third party plugins used
    // do not change if possible
    // this will destroy all work if unity eliminates this plugin in the future
    private IEnumerator WaitForAd(int index)
    {
        PopUpManager.instance.ShowMessage(TextLocalizationManager.instance.GetLocalizedValue("title_ad_loading"), 0f);
        adLoaded = false;
        // The limit runs alongside the ad wait. adLoaded is cleared first so a true value left by
        // an earlier ad cannot cancel this limit.
        StartCoroutine(WaitLimit());

        if (index == 1)
        {
            // Polls once per frame with no timeout of its own; only WaitLimit ends a wait that
            // never becomes ready.
            while (!Advertisement.IsReady())
            {
                yield return null;
            }

            // adLoaded is set before Show, so the limit does not fire while the ad is playing.
            adLoaded = true;
            Advertisement.Show(new ShowOptions() { resultCallback = AdShowResultForDouble });
        }
        else if (index == 2)
        {
            while (!Advertisement.IsReady())
            {
                yield return null;
            }

            adLoaded = true;
            Advertisement.Show(new ShowOptions() { resultCallback = AdShowResultForLife });
        }
        else if (index == 3)
        {
            while (!Advertisement.IsReady())
            {
                yield return null;
            }

            adLoaded = true;
            Advertisement.Show(new ShowOptions() { resultCallback = AdShowResultForCrumbs });
        }
    }

    public IEnumerator WaitLimit()
    {
        yield return new WaitForSecondsRealtime(30f);

        // WaitForSecondsRealtime ignores Time.timeScale, so the 30 seconds pass even if the game
        // time is scaled or stopped.
        if (adLoaded == false)
        {
            PopUpManager.instance.ShowMessage(TextLocalizationManager.instance.GetLocalizedValue("title_ad_loading_limit"), 0f);
            adLimit.Raise();
            // This stops every coroutine on this component, including the WaitForAd polling loop
            // and the connection check.
            StopAllCoroutines();
        }
    }

    public void AdShowResultForDouble(ShowResult result)
    {
        switch (result)
        {
            // A failed ad grants nothing and does not reset the billboard; it keeps scrolling
            // until the position test returns it.
            case ShowResult.Failed:
                PopUpManager.instance.ShowMessage(TextLocalizationManager.instance.GetLocalizedValue("title_ad_failed"), 0f);

                break;
            // A skipped ad grants nothing and shows no message.
            case ShowResult.Skipped:
                break;
            case ShowResult.Finished:
                adDouble.value = true;

                returnFromAd.Raise();
                adShown.Raise();

                ResetPos(1);

                break;
            default:
                break;
        }
    }

    public void AdShowResultForLife(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Failed:
                PopUpManager.instance.ShowMessage(TextLocalizationManager.instance.GetLocalizedValue("title_ad_failed"), 0f);

                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Finished:
                adLife.value = true;

                returnFromAd.Raise();
                adShown.Raise();

                ResetPos(2);

                break;
            default:
                break;
        }
    }

    public void AdShowResultForCrumbs(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Failed:
                PopUpManager.instance.ShowMessage(TextLocalizationManager.instance.GetLocalizedValue("title_ad_failed"), 0f);

                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Finished:
                adCrumbs.value = true;

                returnFromAd.Raise();
                adShown.Raise();

                ResetPos(3);

                break;
            default:
                break;
        }
    }

    // This coroutine checks for internet connection
    // Its not precise, due to the connection being identified
    // by the reception of a webpage url, but is works
    // mostly for two scenarios
    // Case unity ads does not have ads as its servers are down
    // Case the player has no connection at all
    private IEnumerator CheckInternetConnection(System.Action<bool> action)
    {
        // Any request error counts as offline, whatever the cause, and billboards stay off for the
        // session.
        WWW www = new WWW("http://google.com");
        yield return www;
        if (www.error != null)
        {
            action(false);
        }
        else
        {
            action(true);
        }
    }
}
#endregion
