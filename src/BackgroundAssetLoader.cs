/*
 * Keeps one loader as the shared instance. One frame after the scene starts, it takes the equipped
 * skin's background as the current one and sets bundlesLoaded. Awake clears that flag first, so
 * scripts waiting on it see false until the coroutine finishes.
 */
using System.Collections;
using UnityEngine;

public class BackgroundAssetLoader : MonoBehaviour
{
    public static BackgroundAssetLoader instance;

    public SkinInventory skinInventory;
    public BoolVariable bundlesLoaded;
    [Space(10)]
    public Background currentBackground;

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

        bundlesLoaded.value = false;
    }

    void Start()
    {
        StartCoroutine(LoadBackground());
    }

    IEnumerator LoadBackground()
    {
        // Waits out the frame in which the scene starts, so MatchRestartSystem.Start runs first.
        yield return null;
        currentBackground = skinInventory.currentEquipSkin.background;
        bundlesLoaded.value = true;
    }
}
