/*
 * Calls the inventory's own clean method, then sets the quantity of each item still in its list to
 * zero.
 */
using UnityEngine;

public class CleanInventory : MonoBehaviour
{
    public Inventory inventory;

    public void Clear()
    {
        inventory.CleanInventory();

        foreach (Item item in inventory.itemsList)
        {
            item.quantity = 0;
        }
    }
}
