using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class TextLocalizationManager : MonoBehaviour
{
    public static TextLocalizationManager instance;

    public PlayerConfiguration playerConfig;

    private Dictionary<string, string> localizedText;
    private string loadedLanguage;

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
    }

    /// <summary>
    /// Returns the text for the key in the player's language, or the key itself when it is missing.
    /// </summary>
    public string GetLocalizedValue(string key)
    {
        // The data file is read again only when the language has changed.
        if (localizedText == null || loadedLanguage != playerConfig.language)
        {
            LoadLocalizedText();
        }

        string value;
        return localizedText.TryGetValue(key, out value) ? value : key;
    }

    private void LoadLocalizedText()
    {
        loadedLanguage = playerConfig.language;
        string file = loadedLanguage == "Portuguese" ? "Portuguese.json" : "English.json";
        string path = Path.Combine(Application.streamingAssetsPath, file);

        LocalizationData data = JsonUtility.FromJson<LocalizationData>(File.ReadAllText(path));
        localizedText = new Dictionary<string, string>();
        foreach (LocalizationItem item in data.items)
        {
            localizedText[item.key] = item.value;
        }
    }
}

[System.Serializable]
public class LocalizationData
{
    public LocalizationItem[] items;
}

[System.Serializable]
public class LocalizationItem
{
    public string key;
    public string value;
}
