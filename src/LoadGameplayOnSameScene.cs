/*
 * Switches content within one loaded scene by deactivating one root object and activating another.
 */
using UnityEngine;

public class LoadGameplayOnSameScene : MonoBehaviour
{
    public GameObject CurrentScene;
    public GameObject GameplayScene;

    public void SwapScenes()
    {
        CurrentScene.SetActive(false);
        GameplayScene.SetActive(true);
    }
}
