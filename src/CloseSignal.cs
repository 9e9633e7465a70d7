/*
 * Shows the signal object for 1 s when ShowSignal is called while isClose is set, and counts such
 * calls in the shared currentCloseAmmount. A call made while not close resets the count to 0 and
 * shows nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CloseSignal : MonoBehaviour
{
    public GameObject signal;

    public BoolVariable isClose;
    public IntVariable currentCloseAmmount;


    private void Start()
    {
        signal.SetActive(false);
    }


    public void ShowSignal()
    {
        // Only the newest call hides the signal.
        StopAllCoroutines();
        StartCoroutine(Signal());
    }

    public void DeactivateSignal()
    {
        currentCloseAmmount.value = 0;
        signal.SetActive(false);
    }

    IEnumerator Signal()
    {
        if(isClose.value == true)
        {
            // The count stops at 3, so a fourth close call in a row leaves it at 3.
            if(currentCloseAmmount.value < 3)
            {
                currentCloseAmmount.value++;
            }
            signal.SetActive(true);
        }
        else
        {
            currentCloseAmmount.value = 0;
        }
        // The signal hides after 1 s of scaled time.
        yield return new WaitForSeconds(1f);
        signal.SetActive(false);
    }
}
