/*
 * Unloads a scene by name after the delay set in the inspector.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UnloadSceneByName : MonoBehaviour
{
    [Header("Call the function from a Game Event Listener")]
    public float delay;
  
    public void UnloadScene(string scn)
    {      
        StartCoroutine(UnloadScn(scn, delay));       
    }

    private IEnumerator UnloadScn(string scn, float delay)
    {
        // WaitForSeconds counts scaled time, so the unload waits indefinitely while Time.timeScale
        // is 0.
        yield return new WaitForSeconds(delay);
        SceneManager.UnloadSceneAsync(scn);
    }
}
