/*
 * Fades a panel from opaque to clear over fadeTime seconds, then hides it. FadeOut shows the panel
 * and starts the coroutine, and only the colour's alpha changes.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Fader : MonoBehaviour
{
    public Image fadePanel;
    public float fadeTime = 0.5f;

    public void FadeOut()
    {
        fadePanel.gameObject.SetActive(true);
        StartCoroutine(Fade());
    }

    IEnumerator Fade()
    {
        // Real time, so the fade also runs while timeScale is 0.
        float start = Time.realtimeSinceStartup;
        Color color = fadePanel.color;
        float t = 0;

        while (t < 1)
        {
            // With fadeTime 0.5, after 0.25 s t is 0.5 and alpha 0.5; Lerp clamps t, so alpha ends
            // at 0.
            t = (Time.realtimeSinceStartup - start) / fadeTime;
            color.a = Mathf.Lerp(1, 0, t);
            fadePanel.color = color;
            yield return null;
        }

        fadePanel.gameObject.SetActive(false);
    }
}
