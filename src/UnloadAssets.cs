/*
 * Asks Unity to release loaded assets that nothing references any longer.
 */
using UnityEngine;

public class UnloadAssets : MonoBehaviour
{

    public void Unload()
    {
        Resources.UnloadUnusedAssets();
    }
}
