/*
 * Starts Google Play initialization, then checks after a delay whether the local user is signed
 * in. If not, it counts a failed attempt and runs the whole sequence again.
 */
using System.Collections;
using UnityEngine;

public class GoogleConect : MonoBehaviour
{
    public BoolVariable faderStop;

    private float _attempts = 0;
    public float attempts = 5;
    public float delay = 5;

    public void ConectToGoogle()
    {
        GooglePlayManager.instance.InitializeGoogle();

        // The counter grows only on failed checks and never resets. With attempts = 5, retries are
        // scheduled for counts 0 through 5, and after that one last initialization runs with no
        // retry.
        if (_attempts <= attempts)
            StartCoroutine(Retry());
    }

    private IEnumerator Retry()
    {
        yield return new WaitForSeconds(delay);
        if (Social.localUser.authenticated == false)
        {
            _attempts++;
            ConectToGoogle();
        }

    }
}
