/*
 * At start, shows the on or off GameObject for vibration and for notification from the shared
 * player configuration, activating one of each pair and hiding the other. Nothing here updates
 * them after Start.
 */
using UnityEngine;

public class SetVibrationButton : MonoBehaviour
{
    public PlayerConfiguration playerConfig;

    public GameObject vibrationOn;
    public GameObject vibrationOff;

    public GameObject notificationOn;
    public GameObject notificationOff;

    private void Start()
    {
        if (playerConfig.vibration.value)
        {
            vibrationOn.SetActive(true);
            vibrationOff.SetActive(false);
        }
        else
        {
            vibrationOn.SetActive(false);
            vibrationOff.SetActive(true);
        }

        if(playerConfig.notification.value)
        {
            notificationOn.SetActive(true);
            notificationOff.SetActive(false);
        }
        else
        {
            notificationOn.SetActive(false);
            notificationOff.SetActive(true);
        }
    }
}
