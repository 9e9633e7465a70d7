/*
 * Loads scenes by name, either additively at once or as a single replacing scene after a delay.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSceneByNameWithDelay : MonoBehaviour
{
    public float delay;

    public void LoadSceneAdditive(string scn)
    {      
        SceneManager.LoadSceneAsync(scn, LoadSceneMode.Additive);
    }

    public void LoadSceneSingle(string scn)
    {   
        // timeScale goes back to 1 before the wait. The wait itself counts real seconds, so it
        // ends on time whatever the time scale.
        Time.timeScale = 1;
        StartCoroutine(LoadScene(scn));
    }

    private IEnumerator LoadScene(string scn)
    {
        yield return new WaitForSecondsRealtime(delay);
        SceneManager.LoadScene(scn, LoadSceneMode.Single);
    }
}
