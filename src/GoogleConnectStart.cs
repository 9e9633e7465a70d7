/*
 * At start, initializes Google Play only if the GoogleConnected preference key exists, whatever
 * value it holds.
 */
using UnityEngine;

public class GoogleConnectStart : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
		if (PlayerPrefs.HasKey("GoogleConnected"))
        {
            GooglePlayManager.instance.InitializeGoogle();
        }
	}

}
