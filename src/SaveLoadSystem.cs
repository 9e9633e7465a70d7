/*
 * Saves the listed float variables under their own names. TranslateSave writes each one to
 * PlayerPrefs and saves. SaveData does that and also writes to the cloud when the local user is
 * signed in, and ForceCloudSaveData writes to the cloud, signing in first if needed. On enable, a
 * variable with a stored key takes the stored value; one without a key keeps its value.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New Save Load System", menuName = "Save Load System")]
public class SaveLoadSystem : ScriptableObject
{
    public List<FloatVariable> savedVariables = new List<FloatVariable>();

    private void OnEnable()
    {
        // Reads the local save back when the game starts again.
        foreach (FloatVariable v in savedVariables)
        {
            if (PlayerPrefs.HasKey(v.name))
            {
                v.value = PlayerPrefs.GetFloat(v.name);
            }
        }
    }

    public void TranslateSave()
    {
        foreach (FloatVariable v in savedVariables)
        {
            PlayerPrefs.SetFloat(v.name, v.value);
        }
        PlayerPrefs.Save();
    }

    public void SaveData()
    {
        TranslateSave();
        if (Social.localUser.authenticated)
        {
            WriteToCloud();
        }
    }

    public void ForceCloudSaveData()
    {
        if (Social.localUser.authenticated)
        {
            WriteToCloud();
        }
        else
        {
            // If sign-in fails, nothing is written; this path never touches PlayerPrefs.
            Social.localUser.Authenticate(success =>
            {
                if (success)
                {
                    WriteToCloud();
                }
            });
        }
    }

    private void WriteToCloud()
    {
        foreach (FloatVariable v in savedVariables)
        {
            CloudSave.Write(v.name, v.value);
        }
    }
}
