/*
 * Adds the current crumbs and jewelbug values onto their running totals. Each call adds again, so
 * calling twice for one run counts it twice.
 */
using UnityEngine;

public class UpdateTotalCrumbCount : MonoBehaviour
{
    public FloatVariable crumbs;
    public FloatVariable jewelbug;
    public FloatVariable totalCrumbs;
    public FloatVariable totalJewelbugs;

    public void UpdateTotalCrumb()
    {
        totalCrumbs.value += crumbs.value;
    }

    public void UpdateTotalJewelbugs()
    {
        totalJewelbugs.value += jewelbug.value;
    }

}
