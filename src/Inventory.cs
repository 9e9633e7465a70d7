/*
 * Holds the player's items, their counts and which items fill the equip slots. Quantities live on
 * each item; the first gain adds the item to the list, and the last removal is remembered so
 * EquipItem knows which active slot to replace. CleanInventory empties the slots but keeps the
 * list and counts.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New Inventory", menuName = "Items/Inventory")]
public class Inventory : ScriptableObject
{
    public List<Item> itemsList = new List<Item>();
    [Space(10)]
    public List<Item> activeEquiped = new List<Item>();
    public List<Item> passiveEquiped = new List<Item>();

    private Item lastUsed;

    public void CleanInventory()
    {
        activeEquiped.Clear();
        passiveEquiped.Clear();
    }

    public void AddItemQuantity(Item item)
    {
        item.quantity++;
        if (!itemsList.Contains(item))
        {
            itemsList.Add(item);
        }
    }

    public void RemoveItemQuantity(Item item)
    {
        if (item.quantity > 0)
        {
            item.quantity--;
        }
        lastUsed = item;
    }

    public void EquipItem(Item item)
    {
        // One passive slot and two active slots. With both active slots full, the item takes the
        // slot of the one used last.
        if (item.isPassive)
        {
            passiveEquiped.Clear();
            passiveEquiped.Add(item);
        }
        else if (activeEquiped.Count < 2)
        {
            activeEquiped.Add(item);
        }
        else
        {
            // IndexOf gives -1 when the last used item is not equipped or nothing was used yet;
            // Max turns that into 0, so the first slot is replaced.
            activeEquiped[Mathf.Max(activeEquiped.IndexOf(lastUsed), 0)] = item;
        }
    }
}
