/*
 * Starts each match and resets or ends it by writing a shared set of BoolVariable and
 * FloatVariable assets, resetting the crumb and vehicle pools and raising GameEvents. Start caches
 * the player's components. GetPlayerReference then waits for gameplay or bundles, fetches the
 * player's Animator and calls StartMatch. Every reset path clears the per-match values and ends in
 * StartMatch, so a reset leads straight into a new match. Every path except ExitMatchNoDelay first
 * adds this match's crumbs and jewelbugs to the totals. StartMatchIE waits up to about a second
 * for bundles, replays the intro and turns scrolling back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MatchRestartSystem : MonoBehaviour
{
	[Header("Get Current Skin")]
	public SkinInventory skinInventory;
    /// <summary>
    /// Equipped skin, read once in Start; its startDelay and giveUpDelay replace the inspector
    /// values below.
    /// </summary>
    Skin currentSkin;

	[Space(10)]
	public BoolVariable bundlesLoaded;
	/// <summary>
	/// Overwritten in Start from the equipped skin. In the non-pepper start it is the realtime wait
	/// between playing Intro and turning scrolling on.
	/// </summary>
	public float startDelay;
	/// <summary>
	/// Overwritten in Start from the equipped skin. ResetMatchIE waits this long in realtime after
	/// the Give Up trigger before clearing the match.
	/// </summary>
	public float giveUpDelay;
	public SaveLoadSystem saveSystem;

	[Header("Systems to affect")]
    public GameObject player;
    /// <summary>
    /// GetPlayerReference replaces this with the first Animator under the player, just before the
    /// first StartMatch. Until then the reset methods use whatever the inspector assigned.
    /// </summary>
    public Animator anim;
	public BoolVariable gameplayActivated;
    public BoolVariable allBundlesLoaded;
    public DistanceToDificulty distanceToD;

	PlayerControl playerControl;
    PlayerDeath playerDeath;

	public CrumbPool crumbsLogic;
	public VehiclePool vehiclesLogic;
	public ItemsManager itemsManager;

	public LastDeath lastDeath;
	public GameEvent lastDeathReset;

	[Header("Values to reset")]
	public BoolVariable isDead;
	public BoolVariable canMove;

	[Space(20)]
	public BoolVariable isScrolling;
	public FloatVariable globalScrollSpeed;

	[Space(20)]
	public BoolVariable vehiclesActive;
	public BoolVariable crumbsActive;
    public BoolVariable outdoorActive;
    public BoolVariable lasthDeathIsActive;
	public BoolVariable sewerActive;

	[Space(20)]
	public BoolVariable doubleCatch;

	[Space(20)]
	public BoolVariable adDouble;
	public BoolVariable adLife;
	public BoolVariable adCrumbs;
	public BoolVariable adDoubleCalled;
	public BoolVariable adLifeCalled;
	public BoolVariable adCrumbsCalled;

	[Space(20)]
	public FloatVariable distance;
    public FloatVariable thisMatchCrumbs;
    public FloatVariable thisMatchJewelbugs;
	public FloatVariable thisMatchReviveLimit;

	[Space(20)]
	public FloatVariable dificulty;
	public FloatVariable eatChain;

	[Space(20)]
	public FloatVariable eatPrecision;
	public FloatVariable hasEaten;
	public FloatVariable canEat;

	[Space(20)]
	public FloatVariable thisMatchReviveCost;
	public FloatVariable thisMatchDeaths;
	public FloatVariable thisMatchEatChain;

	[Header("Total values to add")]
    public FloatVariable crumbs;
    public FloatVariable jewelbugs;
    public FloatVariable totalDistance;
    public FloatVariable totalCrumbs;
    public FloatVariable totalJewelbugs;

	public GameEvent ResetQuickBuy;
    public GameEvent exitTrip;

    private float introTime;

    public GameObject loadPanel;
    public float loadDelay = 0.3f;
    public Fader fader;

    /// <summary>
    /// Set by BundleLoadLimit after one realtime second; StartMatchIE reads it to stop waiting for
    /// bundles.
    /// </summary>
    bool loadLimit;
    /// <summary>
    /// Set once the wait loop in StartMatchIE gives up on bundles; setting it also ends that loop.
    /// </summary>
    bool jumpLoad;

    private void Awake()
    {
        // The panel stays up through the first start; StartMatchIE hides it only after the intro
        // wait.
        loadPanel.SetActive(true);
    }

    void Start(){
		loadLimit = false;
        jumpLoad = false;
        // Scrolling speed stays at zero until a reset sets it to 1 or the non-pepper branch of
        // StartMatchIE does.
        globalScrollSpeed.value = 0;
        currentSkin = skinInventory.currentEquipSkin;

        startDelay = currentSkin.startDelay;
        giveUpDelay = currentSkin.giveUpDelay;

        playerControl = player.GetComponent<PlayerControl>();
        playerDeath = player.GetComponentInChildren<PlayerDeath>();

        // Only the base skin is moved 10 units left of the start point, e.g. startPosition (2, -3)
        // gives (-8, -3). StartMatchIE later puts the player exactly on startPosition.
        if(skinInventory.currentEquipSkin == skinInventory.baseSkin)
        {
	        player.transform.position = new Vector2(playerControl.startPosition.x - 10, playerControl.startPosition.y);
        }
        // Started last: with both flags already set it starts the match at once, and that needs
        // the references above.
		StartCoroutine(GetPlayerReference());
    }

	/// <summary>
	/// Clears the match, then calls ResetMatchNoDelay, which repeats most of the same writes.
	/// Unlike the other resets, it moves the player left for any skin, not only the base skin.
	/// </summary>
	public void StartResetMatch()
	{
	    anim.speed = 1;
        saveSystem.TranslateSave();
        player.transform.position = new Vector2(playerControl.startPosition.x - 10, playerControl.startPosition.y);

        distanceToD.ResetChangeFlags();
	    crumbsLogic.ResetCrumbs();
	    vehiclesLogic.ResetVehicles();
	    
            
	    isDead.value = true;
	    canMove.value = false;
	    playerDeath.deathMenuOnScreen = false;
	    isScrolling.value = false;
	    vehiclesActive.value = false;
	    crumbsActive.value = false;
	    sewerActive.value = false;
	    globalScrollSpeed.value = 1;
	    // Totals must grow before the match counters are zeroed: with crumbs 100 and
	    // thisMatchCrumbs 25, crumbs becomes 125 and thisMatchCrumbs then 0.
	    crumbs.value += thisMatchCrumbs.value;
	    jewelbugs.value += thisMatchJewelbugs.value;
	    distance.value = 0;
	    thisMatchCrumbs.value = 0;
	    thisMatchJewelbugs.value = 0;
	    thisMatchReviveLimit.value = 0;
	    dificulty.value = 1;
	    eatChain.value = 0;
	    eatPrecision.value = 0;
	    canEat.value = 0;
	    hasEaten.value = 0;
	    thisMatchReviveCost.value = 0;
	    thisMatchDeaths.value = 0;
	    thisMatchEatChain.value = 0;

	    itemsManager.Slot1Used = false;
	    itemsManager.Slot2Used = false;
	    doubleCatch.value = false;
	    adDouble.value = false;
	    adLife.value = false;
	    adCrumbs.value = false;
	    adDoubleCalled.value = false;
	    adLifeCalled.value = false;
	    adCrumbsCalled.value = false;

        outdoorActive.value = true;
        lasthDeathIsActive.value = true;

        // Runs the full reset again. The totals are not counted twice, because thisMatchCrumbs and
        // thisMatchJewelbugs are already 0 when it adds them.
        ResetMatchNoDelay();
	}

    /// <summary>
    /// Runs ResetMatchIE as a coroutine so the give-up animation and wait do not block the caller.
    /// </summary>
    public void ResetMatch()
    {
        StartCoroutine(ResetMatchIE());
    }
    
    public IEnumerator ResetMatchIE()
    {
        anim.speed = 1;
        saveSystem.TranslateSave();

        anim.SetTrigger("Give Up");

        // Realtime wait, so it still runs out when Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(giveUpDelay);

        // Shown before the state is cleared; StartMatchIE hides it again.
        loadPanel.SetActive(true);

        if (skinInventory.currentEquipSkin == skinInventory.baseSkin)
        {
            player.transform.position = new Vector2(playerControl.startPosition.x - 10, playerControl.startPosition.y);
        }

        // Sets every Animator parameter to false by name, clearing flags such as Pepper Item left
        // from the previous match.
        foreach (var p in anim.parameters)
        {
            anim.SetBool(p.name, false);
        }

        distanceToD.ResetChangeFlags();
        exitTrip.Raise();
        isDead.value = true;
        canMove.value = false;
        playerDeath.deathMenuOnScreen = false;
        isScrolling.value = false;
        vehiclesActive.value = false;
        crumbsActive.value = false;
        sewerActive.value = false;
        globalScrollSpeed.value = 1;
        // Add the match's crumbs and jewelbugs to the totals before the next lines zero them.
        crumbs.value += thisMatchCrumbs.value;
        jewelbugs.value += thisMatchJewelbugs.value;
        distance.value = 0;
        thisMatchCrumbs.value = 0;
        thisMatchJewelbugs.value = 0;
        thisMatchReviveLimit.value = 0;
        dificulty.value = 1;
        eatChain.value = 0;
        eatPrecision.value = 0;
        canEat.value = 0;
        hasEaten.value = 0;
        thisMatchReviveCost.value = 0;
        thisMatchDeaths.value = 0;
        thisMatchEatChain.value = 0;

        crumbsLogic.ResetCrumbs();
        vehiclesLogic.ResetVehicles();


        itemsManager.Slot1Used = false;
        itemsManager.Slot2Used = false;
        doubleCatch.value = false;
        adDouble.value = false;
        adLife.value = false;
        adCrumbs.value = false;
        adDoubleCalled.value = false;
        adLifeCalled.value = false;
        adCrumbsCalled.value = false;

        outdoorActive.value = true;
        lasthDeathIsActive.value = true;
        lastDeathReset.Raise();

        // Set last, just before StartMatch. StartMatchIE calls ResetTrigger on it after the bundle
        // wait, so the trigger does not stay pending into the next match.
        anim.SetTrigger("Reset State");

        StartMatch();

    }

    /// <summary>
    /// Same reset as ResetMatchIE but without the Give Up trigger, the wait and the Reset State
    /// trigger. It clears the match in the same frame and starts a new one.
    /// </summary>
    public void ResetMatchNoDelay()
    {
        anim.speed = 1;
        saveSystem.TranslateSave();
        loadPanel.SetActive(true);

        if (skinInventory.currentEquipSkin == skinInventory.baseSkin)
        {
            player.transform.position = new Vector2(playerControl.startPosition.x - 10, playerControl.startPosition.y);
        }

        foreach (var p in anim.parameters)
        {
            anim.SetBool(p.name, false);
        }

        distanceToD.ResetChangeFlags();
        exitTrip.Raise();
        isDead.value = true;
        canMove.value = false;
        playerDeath.deathMenuOnScreen = false;
        isScrolling.value = false;
        vehiclesActive.value = false;
        crumbsActive.value = false;
        sewerActive.value = false;
        globalScrollSpeed.value = 1;
        crumbs.value += thisMatchCrumbs.value;
        jewelbugs.value += thisMatchJewelbugs.value;
        distance.value = 0;
        thisMatchCrumbs.value = 0;
        thisMatchJewelbugs.value = 0;
        thisMatchReviveLimit.value = 0;
        dificulty.value = 1;
        eatChain.value = 0;
        eatPrecision.value = 0;
        canEat.value = 0;
        hasEaten.value = 0;
        thisMatchReviveCost.value = 0;
        thisMatchDeaths.value = 0;
        thisMatchEatChain.value = 0;

        crumbsLogic.ResetCrumbs();
        vehiclesLogic.ResetVehicles();

        itemsManager.Slot1Used = false;
        itemsManager.Slot2Used = false;
        doubleCatch.value = false;
        adDouble.value = false;
        adLife.value = false;
        adCrumbs.value = false;
        adDoubleCalled.value = false;
        adLifeCalled.value = false;
        adCrumbsCalled.value = false;

        outdoorActive.value = true;
        lasthDeathIsActive.value = true;
        lastDeathReset.Raise();

        StartMatch();

    }

    /// <summary>
    /// Same as ResetMatchNoDelay except that it never adds thisMatchCrumbs and thisMatchJewelbugs
    /// to the totals. With 25 crumbs earned, crumbs keeps its old value and the 25 are dropped when
    /// thisMatchCrumbs is zeroed.
    /// </summary>
    public void ExitMatchNoDelay()
    {
        anim.speed = 1;
        saveSystem.TranslateSave();
        loadPanel.SetActive(true);

        if (skinInventory.currentEquipSkin == skinInventory.baseSkin)
        {
            player.transform.position = new Vector2(playerControl.startPosition.x - 10, playerControl.startPosition.y);
        }

        foreach (var p in anim.parameters)
        {
            anim.SetBool(p.name, false);
        }

        distanceToD.ResetChangeFlags();
        exitTrip.Raise();
        isDead.value = true;
        canMove.value = false;
        playerDeath.deathMenuOnScreen = false;
        isScrolling.value = false;
        vehiclesActive.value = false;
        crumbsActive.value = false;
        sewerActive.value = false;
        globalScrollSpeed.value = 1;
        distance.value = 0;
        thisMatchCrumbs.value = 0;
        thisMatchJewelbugs.value = 0;
        thisMatchReviveLimit.value = 0;
        dificulty.value = 1;
        eatChain.value = 0;
        eatPrecision.value = 0;
        canEat.value = 0;
        hasEaten.value = 0;
        thisMatchReviveCost.value = 0;
        thisMatchDeaths.value = 0;
        thisMatchEatChain.value = 0;

        crumbsLogic.ResetCrumbs();
        vehiclesLogic.ResetVehicles();

        itemsManager.Slot1Used = false;
        itemsManager.Slot2Used = false;
        doubleCatch.value = false;
        adDouble.value = false;
        adLife.value = false;
        adCrumbs.value = false;
        adDoubleCalled.value = false;
        adLifeCalled.value = false;
        adCrumbsCalled.value = false;

        outdoorActive.value = true;
        lasthDeathIsActive.value = true;
        lastDeathReset.Raise();

        StartMatch();

    }
    
    /// <summary>
    /// Same steps as ResetMatchNoDelay, including adding this match's crumbs and jewelbugs to the
    /// totals, and it also ends by starting a new match.
    /// </summary>
    public void ExitMatchNoDelayAndSave()
    {
        anim.speed = 1;
        saveSystem.TranslateSave();
        loadPanel.SetActive(true);

        if (skinInventory.currentEquipSkin == skinInventory.baseSkin)
        {
            player.transform.position = new Vector2(playerControl.startPosition.x - 10, playerControl.startPosition.y);
        }

        foreach (var p in anim.parameters)
        {
            anim.SetBool(p.name, false);
        }

        distanceToD.ResetChangeFlags();
        exitTrip.Raise();
        isDead.value = true;
        canMove.value = false;
        playerDeath.deathMenuOnScreen = false;
        isScrolling.value = false;
        vehiclesActive.value = false;
        crumbsActive.value = false;
        sewerActive.value = false;
        globalScrollSpeed.value = 1;
        crumbs.value += thisMatchCrumbs.value;
        jewelbugs.value += thisMatchJewelbugs.value;
        distance.value = 0;
        thisMatchCrumbs.value = 0;
        thisMatchJewelbugs.value = 0;
        thisMatchReviveLimit.value = 0;
        dificulty.value = 1;
        eatChain.value = 0;
        eatPrecision.value = 0;
        canEat.value = 0;
        hasEaten.value = 0;
        thisMatchReviveCost.value = 0;
        thisMatchDeaths.value = 0;
        thisMatchEatChain.value = 0;

        crumbsLogic.ResetCrumbs();
        vehiclesLogic.ResetVehicles();

        itemsManager.Slot1Used = false;
        itemsManager.Slot2Used = false;
        doubleCatch.value = false;
        adDouble.value = false;
        adLife.value = false;
        adCrumbs.value = false;
        adDoubleCalled.value = false;
        adLifeCalled.value = false;
        adCrumbsCalled.value = false;

        outdoorActive.value = true;
        lasthDeathIsActive.value = true;
        lastDeathReset.Raise();

        StartMatch();

    }

    public void StartMatch()
    {
        // Each call starts a new StartMatchIE and, through it, a new BundleLoadLimit; every reset
        // path ends here.
        StartCoroutine(StartMatchIE());
    }

    IEnumerator StartMatchIE()
    {
        loadPanel.SetActive(true);
        // Each match gets its own load limit.
        loadLimit = false;
        jumpLoad = false;
        StartCoroutine(BundleLoadLimit());

        // Polls every 0.01 realtime seconds until bundlesLoaded is true. If it never becomes true,
        // BundleLoadLimit sets loadLimit after one second. The next pass then sets jumpLoad
        // without yielding and the loop exits, so the match starts without the bundles.
        while (!bundlesLoaded.value && jumpLoad == false)
        {
            if (loadLimit == false)
            {
                yield return new WaitForSecondsRealtime(0.01f);
            }
            else
            {
                jumpLoad = true;
            }
        }

	    // The Animator is held at speed 0 while the player is moved and passive items are applied;
	    // both branches set it back to 1 before playing Intro.
	    anim.speed = 0;

        isDead.value = false;
        isScrolling.value = false;
        vehiclesActive.value = false;
        crumbsActive.value = false;
        sewerActive.value = false;

	    
	    
	    fader.FadeOut();

	    ResetQuickBuy.Raise();

        // Puts the player exactly on startPosition, undoing the 10-unit offset given to the base
        // skin.
        player.transform.position = playerControl.startPosition;
        anim.ResetTrigger("Reset State");
        // Passive items are applied before PassiveIsPepper is checked, and that check chooses the
        // intro.
        itemsManager.UsePassiveItems();

        // The pepper intro waits one frame instead of startDelay, then turns on scrolling and
        // crumbs. It leaves vehiclesActive false and does not touch globalScrollSpeed, which stays
        // 1 after a reset or 0 on the first start.
        if (itemsManager.PassiveIsPepper())
        {
            anim.speed = 1;
            Debug.Log("Pepper Intro");
            anim.Play("Intro");
            anim.SetBool("Pepper Item", true);
            yield return null;
            isScrolling.value = true;
            crumbsActive.value = true;
        }
        else
        {
            anim.speed = 1;
            anim.Play("Intro");
            // Scrolling, vehicles and crumbs switch on only after startDelay realtime seconds;
            // with startDelay 2, Intro plays for 2 seconds with isScrolling still false.
            yield return new WaitForSecondsRealtime(startDelay);
            isScrolling.value = true;
            vehiclesActive.value = true;
            crumbsActive.value = true;
            globalScrollSpeed.value = 1;
        }

        
        // Hidden only after either intro branch finishes, so the panel covers the whole bundle
        // wait.
        loadPanel.SetActive(false);
    }

    /// <summary>
    /// Caps the bundle wait in StartMatchIE at one realtime second by setting loadLimit.
    /// </summary>
    IEnumerator BundleLoadLimit()
    {
        yield return new WaitForSecondsRealtime(1);
        loadLimit = true;
    }

    /// <summary>
    /// The loop runs only while both flags are false, so either gameplayActivated or
    /// allBundlesLoaded becoming true lets it fetch the Animator and start the match.
    /// </summary>
    IEnumerator GetPlayerReference()
    {
	    while (!gameplayActivated.value && !allBundlesLoaded.value)
	    {
            yield return new WaitForSecondsRealtime(0.01f);
	    }

	    // The Animator must come from the player before StartMatch, since StartMatchIE sets its
	    // speed and plays Intro on it.
	    anim = player.GetComponentInChildren<Animator>();
        StartMatch();
    }

}
