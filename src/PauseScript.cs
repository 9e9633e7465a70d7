/*
 * Freezes gameplay by setting Time.timeScale from 1 to 0, showing a runtime copy of the pause
 * menu, raising the pause event and setting the shared isPaused flag. Resuming undoes all of this,
 * either at once or after a 3-2-1 countdown that beeps at each step. The countdown waits in real
 * time, because scaled waits would not advance at timeScale 0. Start must run before the other
 * methods, since it creates the menu copy they toggle.
 */
using System.Collections;
using UnityEngine;
using TMPro;

public class PauseScript : MonoBehaviour
{
    /// <summary>
    /// The other methods toggle this copy, not the pausedMenu reference.
    /// </summary>
    private GameObject pausePanel;

    public GameObject pauseCountOverlay;

    public TextMeshProUGUI pauseText;

    public float countdouDelay = 1.5f;

    public GameObject pausedMenu;

    public BoolVariable isPaused;

    public GameEvent pause;
    public GameEvent resume;

    [Range(0.1f,4f)]
    public float resumePitch = 1f;

    [Range(0.1f, 1f)]
    public float resumeVolume = 1f;

    [Space(20)]
    public AudioSource source;
    public AudioClip resumeSound;

    // Use this for initialization
    void Start ()
    {
        pauseText.text = string.Empty;

        pausePanel = Instantiate(pausedMenu);
        pausePanel.SetActive(false);

        pauseText.gameObject.SetActive(false);

        pauseCountOverlay.SetActive(false);
    }

    public void Pause()
    {
        // The comparison is exact, so any timeScale other than 1 counts as paused, and the call
        // resumes through the countdown instead.
        if (Time.timeScale == 1)
        {
            pausePanel.SetActive(true);

            pause.Raise();

            isPaused.value = true;

            pauseText.text = "PAUSADO";
            Time.timeScale = 0;
        }
        else
        {
            StartCoroutine(ResumeCountDown());
        }
    }

    public void ResumeCountdownOnly()
    {
        // Pause already starts the countdown when the game is paused.
        if (Time.timeScale == 1)
        {
            Pause();
        }
        // When the game is running, the countdown follows straight after Pause, so it first shows
        // the menu and then hides it again.
        StartCoroutine(ResumeCountDown());

    }

    public void ResumeNoCountdown()
    {
        pausePanel.SetActive(false);
        pauseText.gameObject.SetActive(false);

        resume.Raise();

        isPaused.value = false;

        Time.timeScale = 1;
    }

    /// <summary>
    /// Being an iterator, this does nothing unless it is run through StartCoroutine, as the other
    /// methods do.
    /// </summary>
    public IEnumerator ResumeCountDown()
    {      

        pausePanel.SetActive(false);
        pauseCountOverlay.SetActive(true);       

        pauseText.gameObject.SetActive(true);

        pauseText.text = "3";
        // Pitch and volume are set once here and still apply to the next two beeps.
        source.pitch = resumePitch;
        source.volume = resumeVolume;
        source.PlayOneShot(resumeSound);
        // With the default countdouDelay of 1.5, each of the three steps lasts 0.5 real seconds,
        // so the resume comes 1.5 seconds after the call.
        yield return new WaitForSecondsRealtime(countdouDelay / 3);

        pauseText.text = "2";
        source.PlayOneShot(resumeSound);
        yield return new WaitForSecondsRealtime(countdouDelay / 3);

        pauseText.text = "1";
        source.PlayOneShot(resumeSound);
        yield return new WaitForSecondsRealtime(countdouDelay / 3);

        pauseText.text = string.Empty;
        pauseCountOverlay.SetActive(false);
        pauseText.gameObject.SetActive(false);

        // The resume event and the flag change only after the last step, so listeners treat the
        // game as paused for the whole countdown.
        resume.Raise();

        isPaused.value = false;

        Time.timeScale = 1;
    }
}
