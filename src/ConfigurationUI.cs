/*
 * Shows the on/off state of settings buttons from the shared player configuration by activating
 * one GameObject of each pair, for vibration and for language. UpdateConfigUI runs at Start and is
 * public, so it can run again after a setting changes.
 */
using UnityEngine;

public class ConfigurationUI : MonoBehaviour
{
    public PlayerConfiguration playerConfig;

    [Space(20)]
    public GameObject vibrationButtonOn;
    public GameObject vibrationButtonOff;

    [Space(10)]
    public GameObject englishOn;
    public GameObject englishOff;

    [Space(10)]
    public GameObject portugueseOn;
    public GameObject portugueseOff;

    private void Start()
    {
        UpdateConfigUI();
    }

    /// <summary>
    /// Language matches only the exact strings "Portuguese" and "English"; any other value leaves
    /// both language pairs in whatever state they already had.
    /// </summary>
    public void UpdateConfigUI()
    {
        if (playerConfig.vibration.value)
        {
            vibrationButtonOn.SetActive(true);
            vibrationButtonOff.SetActive(false);
        }
        else
        {
            vibrationButtonOn.SetActive(false);
            vibrationButtonOff.SetActive(true);
        }

        if(playerConfig.language == "Portuguese")
        {
            portugueseOn.SetActive(true);
            portugueseOff.SetActive(false);

            englishOn.SetActive(false);
            englishOff.SetActive(true);
        }
        else if(playerConfig.language == "English")
        {
            englishOn.SetActive(true);
            englishOff.SetActive(false);

            portugueseOn.SetActive(false);
            portugueseOff.SetActive(true);
        }
    }
}
