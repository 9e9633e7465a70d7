/*
 * Offers three save actions. Each forwards one call to the referenced SaveLoadSystem:
 * TranslateSave, SaveData or ForceCloudSaveData.
 */
using UnityEngine;

public class SaveComponent : MonoBehaviour
{
    public SaveLoadSystem saveLoad;

    public void SaveLocally()
    {
        saveLoad.TranslateSave();
    }

    public void SaveToGoogle()
    {
        saveLoad.SaveData();
    }

    public void ForceSaveToGoogle()
    {
        saveLoad.ForceCloudSaveData();
    }
}
