/*
 * Moves player settings between PlayerPrefs and the shared PlayerConfiguration asset. Each GetSet
 * method loads when its argument is true and saves when it is false. Start loads all five settings
 * and then applies both volumes to the audio mixer, while SetAllConfig saves all five. Booleans
 * are stored as ints 1 and 0, volumes as floats, and language as a string.
 */
using UnityEngine;
using UnityEngine.Audio;

public class PlayerConfigurationSetUp : MonoBehaviour
{
    public PlayerConfiguration playerConfig;
    public BoolVariable configLoaded;
    public AudioMixer masterMixer;

    /// <summary>
    /// Loading has to come before SetAudioVol, because the mixer receives the volumes just read.
    /// </summary>
    private void Start()
    {
        GetSetLanguage(true);
        GetSetMusicVol(true);
        GetSetSfxVol(true);
        GetSetVibration(true);
        GetSetNotification(true);
        SetAudioVol();
    }

    /// <summary>
    /// Saves without touching the mixer, so a volume change reaches the audio only through a
    /// separate SetAudioVol call.
    /// </summary>
    public void SetAllConfig()
    {
        GetSetLanguage(false);
        GetSetMusicVol(false);
        GetSetSfxVol(false);
        GetSetVibration(false);
        GetSetNotification(false);
    }

    /// <summary>
    /// Stored volumes go to the exposed mixer parameters unchanged; the musicOn and sfxOn flags are
    /// not applied here.
    /// </summary>
    public void SetAudioVol()
    {
        masterMixer.SetFloat("musicVol", playerConfig.musicVolume);
        masterMixer.SetFloat("sfxVol", playerConfig.sfxVolume);
    }

    /// <summary>
    /// configLoaded is set true in both directions, so a save also marks the configuration as
    /// loaded. A missing language key loads as an empty string.
    /// </summary>
    public void GetSetLanguage(bool get)
    {
        if (get)
        {
            playerConfig.language = PlayerPrefs.GetString("language");
        }
        else
        {
            PlayerPrefs.SetString("language",playerConfig.language);
        }
        configLoaded.value = true;
    }

    /// <summary>
    /// A missing key reads as 0, so vibration loads as off until it is first saved. Any stored
    /// value other than 0 or 1 leaves the current flag unchanged.
    /// </summary>
    public void GetSetVibration(bool get)
    {
        if (get)
        {
            if (PlayerPrefs.GetInt("vibration") == 1)
            {
                playerConfig.vibration.value = true;
            }
            else if (PlayerPrefs.GetInt("vibration") == 0)
            {
                playerConfig.vibration.value = false;
            }
        }
        else
        {
            if (playerConfig.vibration.value)
            {
                PlayerPrefs.SetInt("vibration", 1);
            }
            else
            {
                PlayerPrefs.SetInt("vibration", 0);
            }
        }
    }

    /// <summary>
    /// Uses the same 1/0 mapping and defaults as vibration, under the notification key.
    /// </summary>
    public void GetSetNotification(bool get)
    {
        if (get)
        {
            if(PlayerPrefs.GetInt("notification") == 1)
            {
                playerConfig.notification.value = true;
            }
            else if(PlayerPrefs.GetInt("notification") == 0)
            {
                playerConfig.notification.value = false;
            }
        }
        else
        {
            if (playerConfig.notification.value)
            {
                PlayerPrefs.SetInt("notification", 1);
            }
            else
            {
                PlayerPrefs.SetInt("notification", 0);
            }
        }
    }

    /// <summary>
    /// A missing music_vol key loads a volume of 0, and a missing music_active key loads musicOn as
    /// false.
    /// </summary>
    public void GetSetMusicVol(bool get)
    {
        if (get)
        {
            playerConfig.musicVolume = PlayerPrefs.GetFloat("music_vol");
            if(PlayerPrefs.GetInt("music_active") == 1)
            {
                playerConfig.musicOn = true;
            }
            else if (PlayerPrefs.GetInt("music_active") == 0)
            {
                playerConfig.musicOn = false;
            }
        }
        else
        {
            PlayerPrefs.SetFloat("music_vol", playerConfig.musicVolume);
            if (playerConfig.musicOn)
            {
                PlayerPrefs.SetInt("music_active", 1);
            }
            else
            {
                PlayerPrefs.SetInt("music_active", 0);
            }
        }
    }

    /// <summary>
    /// Mirrors GetSetMusicVol, using the sfx_vol and sfx_active keys.
    /// </summary>
    public void GetSetSfxVol(bool get)
    {
        if (get)
        {
            playerConfig.sfxVolume = PlayerPrefs.GetFloat("sfx_vol");
            if (PlayerPrefs.GetInt("sfx_active") == 1)
            {
                playerConfig.sfxOn = true;
            }
            else if (PlayerPrefs.GetInt("sfx_active") == 0)
            {
                playerConfig.sfxOn = false;
            }
        }
        else
        {
            PlayerPrefs.SetFloat("sfx_vol", playerConfig.sfxVolume);
            if (playerConfig.sfxOn)
            {
                PlayerPrefs.SetInt("sfx_active", 1);
            }
            else
            {
                PlayerPrefs.SetInt("sfx_active", 0);
            }
        }
    }
}
