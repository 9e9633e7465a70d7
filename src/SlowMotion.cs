/*
 * While slowMoOn is set, SlowMotionMethod lowers Time.timeScale to speed and the mixer's
 * masterPitch to 0.9 for holdTime, then restores both to 1. SetSlowMo sets the shared flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class SlowMotion : MonoBehaviour
{
    public AudioMixer mixer;
    public BoolVariable slowMoOn;
    [Range(0, 1)]
    public float speed;
    public float holdTime;

    public void SlowMotionMethod()
    {
        if (slowMoOn.value == true)
        {
            // A new hold replaces one still running, so the old one cannot end it early.
            StopAllCoroutines();
            StartCoroutine(SlowMo());
        }
    }

    IEnumerator SlowMo()
    {   
        Time.timeScale = speed;
        mixer.SetFloat("masterPitch", 0.9f);
        // A realtime wait, so the hold is not stretched by the slowed timeScale.
        yield return new WaitForSecondsRealtime(holdTime);
        Time.timeScale = 1f;
        mixer.SetFloat("masterPitch", 1f);
    }

    public void SetSlowMo(bool value)
    {
        slowMoOn.value = value;
    }
}
