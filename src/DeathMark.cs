/*
 * Each time the reused mark is enabled, it waits until gameplay is active or skins are loaded and
 * takes the mark animator controller from SkinAssetLoader.instance. After checkDelay it plays the
 * middle or the front/back dead idle, depending on lastDetahIsMiddle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeathMark : MonoBehaviour
{
    [Header("Get Current Skin")]
    public SkinInventory skinInventory;

    [Space(5)]
    public BoolVariable lastDetahIsMiddle;
    public RuntimeAnimatorController deathMarkController;
    public Animator anim;

    public BoolVariable gameplayActive;
    public BoolVariable skinsLoaded;

    [Header("Delay to check witch mark to spawn")]
    public float checkDelay = 2f;

    void Awake()
    {
        anim = GetComponentInChildren<Animator>();
    }

    // The mark is reused, so the pose is picked again each time it is turned on for a placement.
    void OnEnable()
    {
        StartCoroutine(GetSkinAnimator());
    }

    IEnumerator GetSkinAnimator()
    {
        // Waits frame by frame only while both flags are false; either one turning true ends the
        // wait.
        while (gameplayActive.value == false && skinsLoaded.value == false)
        {
            yield return new WaitForEndOfFrame();
        }

        deathMarkController = SkinAssetLoader.instance.markController;
        anim.runtimeAnimatorController = deathMarkController;

        CheckLastDeathState();
    }

    public void CheckLastDeathState()
    {
        StartCoroutine(CheckStateDelay());
    }

    IEnumerator CheckStateDelay()
    {
        // Scaled time, so a slowed or frozen timeScale lengthens this wait.
        yield return new WaitForSeconds(checkDelay);

        if (lastDetahIsMiddle.value == true)
        {
            anim.Play("Middle_Dead_Idle");
        }
        else
        {
            anim.Play("FB_Dead_Idle");
        }
    }
}
