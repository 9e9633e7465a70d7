using System.Collections;
using UnityEngine;

public class SkinAssetLoader : MonoBehaviour
{
    public static SkinAssetLoader instance;

    public SkinInventory skinInventory;
    public BoolVariable skinsLoaded;
    [Space(10)]
    public RuntimeAnimatorController markController;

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

        skinsLoaded.value = false;
    }

    void Start()
    {
        StartCoroutine(LoadSkin());
    }

    IEnumerator LoadSkin()
    {
        // Waits out the frame in which the scene starts, so MatchRestartSystem.Start runs first.
        yield return null;
        markController = skinInventory.currentEquipSkin.markController;
        skinsLoaded.value = true;
    }
}
