/*
 * Keeps one instance that shows a short text popup. After delay real seconds it sets the text and
 * shows the popup, then hides it showTime seconds later. Example: ShowMessage with delay 1 and
 * showTime 2 shows the popup from 1 s to 3 s.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class PopUpManager : MonoBehaviour
{
    public static PopUpManager instance;

    public GameObject popUp;
    public TextMeshProUGUI popUpText;
    public float showTime = 2f;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

        if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void ShowMessage(string message, float delay)
    {
        StartCoroutine(Show(message, delay));
    }

    IEnumerator Show(string message, float delay)
    {
        // Real-time waits, so messages still show while the game is paused.
        yield return new WaitForSecondsRealtime(delay);
        popUpText.text = message;
        popUp.SetActive(true);
        yield return new WaitForSecondsRealtime(showTime);
        popUp.SetActive(false);
    }
}
