/*
 * Handles a player's choices after dying: pay to revive, revive free after a finished ad (or
 * directly on the gold version), or give up. A paid revive costs more as the match's deaths grow.
 * Each revive plays the Recovery trigger and raises an event. After the skin's reviveDelay it
 * restores the shared movement and spawn flags, then resets the player's state machine 2 s later.
 * Giving up resets the match values and loads the Initialization scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class ReviveCheck : MonoBehaviour
{
    [Header("Get Current Skin")]
    public SkinInventory skinInventory;
    private Skin currentSkin;

    [Header("Player Reference")]
    public GameObject player;
    Animator anim;
    PlayerDeath playerDeath;

    [Header("Revive and give up times")]
    public float exitDelay = 1f;
    public float reviveDelay = 1f;

    [Header("External Variables")]
    public BoolVariable isDead;
    public BoolVariable canMove;
    public BoolVariable isScrolling;
    public BoolVariable vehicleActive;
    public BoolVariable crumbsActive;
    [Space(10)]
    public FloatVariable distance;
    public FloatVariable thisMatchCrumbs;
    public FloatVariable canEat;
    public FloatVariable hasEaten;
    public FloatVariable eatPrecision;
    [Space(10)]
    public FloatVariable crumbs;
    public FloatVariable globalScroll;


    [Space(10)]
    public FloatVariable thisMatchDeaths;
    public FloatVariable _reviveCost;
    [Space(10)]
    public float reviveCost = 100f;

    [Header("Events")]
    public GameEvent revivedNormal;
    public GameEvent revivedFree;
    public GameEvent adShown;
    public GameEvent adLimit;

    bool hasInternet;
    bool adLoaded;

    void Start()
    {
        anim = player.GetComponentInChildren<Animator>();
        playerDeath = player.GetComponentInChildren<PlayerDeath>();
        currentSkin = skinInventory.currentEquipSkin;

        // The skin's value replaces the inspector reviveDelay.
        reviveDelay = currentSkin.reviveDelay;
    }


    public void CheckReviveCost()
    {
        if (thisMatchDeaths.value != 0)
        {
            // For example, a base cost of 100, globalScroll 1.5 and 2 deaths give 300; with the
            // death count at 0 the cost is the base.
            _reviveCost.value = reviveCost * globalScroll.value * thisMatchDeaths.value;
        }
        else
        {
            _reviveCost.value = reviveCost;
        }
    }

    public bool CheckRevive()
    {
        CheckReviveCost();

        // The whole cost comes from one pool: this match's crumbs first, otherwise the total.
        // Payment is never split between them, and nothing is deducted when neither is enough.
        if (thisMatchCrumbs.value >= _reviveCost.value)
        {
            thisMatchCrumbs.value -= _reviveCost.value;
            return true;
        }
        else if (crumbs.value >= _reviveCost.value)
        {

            crumbs.value -= _reviveCost.value;
            return true;
        }
        else
        {
            return false;
        }
    }

    public void Revive()
    {
        if (CheckRevive())
        {
            anim.SetTrigger("Recovery");
            revivedNormal.Raise();
            StartCoroutine(ReviveDelay());
        }
        else
        {

        }
    }

    public void FreeRevive()
    {   
        anim.SetTrigger("Recovery");
        revivedFree.Raise();
        StartCoroutine(ReviveDelay());
    }

    public void GiveUp()
    {
        anim.SetTrigger("Give Up");
        StartCoroutine(LoadScene("Initialization"));
    }


    IEnumerator LoadScene(string sceneName)
    {
        // The match values are reset only after exitDelay, just before the scene load starts.
        yield return new WaitForSeconds(exitDelay);

        isDead.value = false;
        isScrolling.value = true;
        vehicleActive.value = true;
        crumbsActive.value = true;
        distance.value = 0;
        thisMatchCrumbs.value = 0;
        canEat.value = 0;
        hasEaten.value = 0;
        eatPrecision.value = 0;

        SceneManager.LoadSceneAsync(sceneName);
    }

    IEnumerator ReviveDelay()
    {
        yield return new WaitForSeconds(reviveDelay);
        isDead.value = false;
        canMove.value = true;
        isScrolling.value = true;
        vehicleActive.value = true;
        crumbsActive.value = true;

        //Animator
        StartCoroutine(ResetPlayerStateMachine());
    }


    public void AdRevive()
    {
        // Gold skips the ad and raises the same adShown event.
        if (GoldVersionManager.instance.isGold == true)
        {
            FreeRevive();
            adShown.Raise();
        }
        else
        {
            StartCoroutine(WaitForAd());
        }
    }


    IEnumerator WaitForAd()
    {   

        PopUpManager.instance.ShowMessage(TextLocalizationManager.instance.GetLocalizedValue("title_ad_loading"), 0);

        adLoaded = false;

        // The 30 s real-time limit runs alongside the wait. If the ad is still not ready by then,
        // WaitLimit stops every coroutine on this component, which ends this polling loop.
        StartCoroutine(WaitLimit());

        while (!Advertisement.IsReady())
        {
            yield return null;
        }

        adLoaded = true;

        // The revive happens in AdShowResult and only for a finished ad; a skipped ad gives
        // nothing and a failed one shows a message.
        Advertisement.Show(new ShowOptions {resultCallback = AdShowResult });
    }

    public IEnumerator WaitLimit()
    {
        yield return new WaitForSecondsRealtime(30f);

        if (adLoaded == false)
        {
            PopUpManager.instance.ShowMessage(TextLocalizationManager.instance.GetLocalizedValue("title_ad_loading_limit"), 0);
            adLimit.Raise();

            StopAllCoroutines();
        }

    }

    public void AdShowResult (ShowResult result)
    {
        switch (result)
        {   
            case ShowResult.Failed:
                PopUpManager.instance.ShowMessage(TextLocalizationManager.instance.GetLocalizedValue("title_ad_failed"), 0);
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Finished:
                FreeRevive();
                adShown.Raise();
                break;
        }
    }


    /// <summary>
    /// Reports through the callback whether the web request finished without an error.
    /// </summary>
    IEnumerator checkInternetConnection(System.Action<bool> action)
    {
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
    IEnumerator ResetPlayerStateMachine()
    {
        // Runs 2 s after the revive flags are restored.
        yield return new WaitForSeconds(2f);
        playerDeath.ResetStateMachine();
    }
}
