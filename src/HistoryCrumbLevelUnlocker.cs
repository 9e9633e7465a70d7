/*
 * Forwards a level number unchanged to HC1's UnlockLevel method.
 */
using UnityEngine;

public class HistoryCrumbLevelUnlocker : MonoBehaviour
{
    public HistoryCrumb HC1;

    public void Unlock(int lvl)
    {
        HC1.UnlockLevel(lvl);
    }
}
