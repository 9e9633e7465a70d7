/*
 * Freezes the game by setting Time.timeScale to 0, then restores 1 after a real-time hold. The
 * hold is holdTimeTripMode when tripMode is set, holdTime otherwise, or a length the caller passes
 * in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EatChainFrameHold : MonoBehaviour
{
    public float holdTime;
    public float holdTimeTripMode;
    public BoolVariable tripMode;


    public void FrameHoldMethod ()
    {   
        if (tripMode.value == true)
        {
            StartCoroutine(FrameStop(holdTimeTripMode));
        }
        else
        {
            StartCoroutine(FrameStop(holdTime));
        }
        

    }

    public void FrameHoldFor(float hTime)
    {   
        StartCoroutine(FrameStop(hTime));
    }

    IEnumerator FrameStop (float hold)
    {   
        Time.timeScale = 0;
        // A realtime wait is needed, because a scaled wait would never end while timeScale is 0.
        yield return new WaitForSecondsRealtime(hold);
        Time.timeScale = 1;
    }
    
}
