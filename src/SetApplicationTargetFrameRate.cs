/*
 * Writes the vSync field to QualitySettings.vSyncCount in Awake, and again each time SetVsync
 * stores a new count. A count of 0 turns vertical sync off.
 */
using UnityEngine;

public class SetApplicationTargetFrameRate : MonoBehaviour
{
    public int vSync = 1;


    private void Awake()
    {
        QualitySettings.vSyncCount = vSync;
    }

    public void SetVsync(int count)
    {
        vSync = count;
        QualitySettings.vSyncCount = vSync;
    }
}
