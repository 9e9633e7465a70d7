/*
 * Tracks the rating prompt with two preference flags. Rating sets both flags and opens the store
 * page through a market URI built from the application identifier. Dismissing sets the first flag
 * the first time and the second flag on any later time.
 */
using UnityEngine;

public class RateUs : MonoBehaviour
{

    public void Rate()
    {
        PlayerPrefs.SetInt("rate_us_7", 1);
        PlayerPrefs.SetInt("rate_us_15", 1);

        Application.OpenURL("market://details?id=" + Application.identifier);

    }

    public void DismissRate()
    {
        if (PlayerPrefs.HasKey("rate_us_7"))
        {
            PlayerPrefs.SetInt("rate_us_15", 1);
        }
        else
        {
            PlayerPrefs.SetInt("rate_us_7", 1);
        }
    }

}
