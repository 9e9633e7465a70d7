/*
 * Shows a difficulty signal for 1.5 s on each ShowSignal call. Difficulty 1 shows nothing and 8
 * shows lastSignal. Other values show the text signal, colored yellow from 5 up and green below 5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class DistanceSignal : MonoBehaviour
{   
    public GameObject signal;
    public GameObject lastSignal;

    public FloatVariable dificulty;

    private void Start()
    {
        signal.SetActive(false);
    }


    public void ShowSignal()
    {
        StartCoroutine(Signal());
    }

    IEnumerator Signal()
    {
        if(dificulty.value != 1)
        {
            if(dificulty.value == 8)
            {
                lastSignal.SetActive(true);
            }
            else
            {
                if(dificulty.value >= 5)
                {
                    TextMeshProUGUI txt = signal.GetComponent<TextMeshProUGUI>();
                    txt.color = new Color(1, 0.887f, 0.299f, 1);
                }
                else
                {
                    TextMeshProUGUI txt = signal.GetComponent<TextMeshProUGUI>();
                    txt.color = new Color(0.418f, 0.850f, 0.255f, 1);
                }
                signal.SetActive(true);
            }
            // Both objects are hidden after the wait, whichever was shown. Earlier calls are not
            // stopped, so each call hides them 1.5 s after it began.
            yield return new WaitForSeconds(1.5f);
            lastSignal.SetActive(false);
            signal.SetActive(false);
        }
    }
}
