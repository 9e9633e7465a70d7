/*
 * Tracks two active item slots and one passive slot, draws them in the UI and turns touch gestures
 * into item use. FillSlots copies the first entries of the inventory's active and passive lists
 * into the slots and redraws their icons; Start, UsePassiveItems, GiveOutdoorItem and
 * RestartItemsUI all call it, so the UI follows the inventory. While the player is alive, Update
 * uses slot 1 on a double tap and slot 2 on an upward swipe. Each slot can be used once until
 * FillSlots clears its used flag. A use calls Item.Use, removes one quantity and raises that
 * slot's event.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemsManager : MonoBehaviour
{
    public Inventory inventory;
    public ItemsTable table;
    public BoolVariable isDead;
    [Space(20)]
    public bool hasTappedOnce;
    public bool hasTappedTwice;
    public float doubleTapTimeLimit = .2f;
    float doubleTapTimer;
    Item UseSlot1;
    Item UseSlot2;
    Item passiveSlot;
    [Space(20)]
    public bool Slot1Used;
    public bool Slot2Used;
    [Space(20)]
    public Image slot1BG;
    public Image slot1Img;
    public Image slot2BG;
    public Image slot2Img;
    public Image passiveSlotBG;
    public Image passiveSlotImg;
    public GameEvent slot1Use;
    public GameEvent slot2Use;

    void Start()
    {
        FillSlots();
    }
    /// <summary>
    /// Fills the items in the correspondent slot and it's respective properties in UI
    /// </summary>
    public void FillSlots()
    {
        // Clearing the used flags here lets both gestures work again. The images are hidden first
        // so a slot with no equipped item stays blank.
        Slot1Used = false;
        Slot2Used = false;
        slot1Img.enabled = false;
        slot2Img.enabled = false;
        passiveSlotImg.enabled = false;
        // Slot 2 takes the second equipped active item, so it needs at least two. An item with
        // zero quantity is still shown, over a translucent red background.
        if (inventory.activeEquiped.Count > 1)
        {
            UseSlot2 = inventory.activeEquiped[1];
            slot2Img.sprite = UseSlot2.icon;
            slot2Img.enabled = true;
            slot2BG.enabled = true;
            slot2BG.color = Color.white;
            if(UseSlot2.quantity == 0)
            {
                slot2BG.color = new Color(1, 0, 0, 0.7f);
            }
        }
        if (inventory.activeEquiped.Count != 0)
        {
            UseSlot1 = inventory.activeEquiped[0];
            slot1Img.sprite = UseSlot1.icon;
            slot1Img.enabled = true;
            slot1BG.enabled = true;
            slot1BG.color = Color.white;
            if (UseSlot1.quantity == 0)
            {
                slot1BG.color = new Color(1, 0, 0, 0.7f);
            }
        }
        if (inventory.passiveEquiped.Count != 0)
        {
            passiveSlot = inventory.passiveEquiped[0];
            passiveSlotImg.sprite = passiveSlot.icon;
            passiveSlotImg.enabled = true;
            passiveSlotBG.enabled = true;
        }
    }
    /// <summary>
    /// Use of all passives equiped by calling the Use() method in each passive and removes from quantitie
    /// </summary>
    public void UsePassiveItems()
    {
        FillSlots();
        // A passive with zero quantity is cleared from the slot instead of being used. FillSlots
        // runs first, so the check sees the current passive list.
        if (passiveSlot != null)
            if (passiveSlot.quantity != 0)
            {
                passiveSlot.Use();
                inventory.RemoveItemQuantity(passiveSlot);
            }
            else
            {
                passiveSlot = null;
            }
    }
    /// <summary>
    /// Returns a boolean depending if a pepper was on the passive slot
    /// </summary>
    /// <returns></returns>
    public bool PassiveIsPepper()
    {
        // Matching is on constName, so only items named exactly "Pepper" or "Pepper2" count.
        if (passiveSlot != null)
            if (passiveSlot.constName == "Pepper" || passiveSlot.constName == "Pepper2")
                return true;
        return false;
    }
    /// <summary>
    /// Automatically attibute a random non-passive item not in the slots while the player plays outside game world
    /// </summary>
    public void GiveOutdoorItem()
    {
        Item item;
        // Only one used slot is emptied per call, with slot 1 taking precedence. The checks below
        // then add and equip one random item, and FillSlots reads the slots back from the
        // inventory.
        if (Slot1Used)
        {
            UseSlot1 = null;
            slot1BG.color = Color.white;
        }
        else if (Slot2Used)
        {
            UseSlot2 = null;
            slot2BG.color = Color.white;
        }

        if (UseSlot1 == null)
        {
            // Random.Range with int arguments excludes the upper bound, so the index runs from 0
            // to Count - 1.
            item = table.activeItens[Random.Range(0, table.activeItens.Count)];
            inventory.AddItemQuantity(item);
            inventory.EquipItem(item);
            FillSlots();
        }
        else if (UseSlot2 == null)
        {
            item = table.activeItens[Random.Range(0, table.activeItens.Count)];
            inventory.AddItemQuantity(item);
            inventory.EquipItem(item);
            FillSlots();
        }
    }
    /// <summary>
    /// Manages all the double tap gestures to use the items
    /// </summary>
    void Update()
    {
        if (!isDead.value)
        {
            // The first tap sets hasTappedOnce, and a second tap within the time limit triggers
            // slot 1. For example, with the 0.2 s limit, taps 0.15 s apart use the item. Taps 0.25
            // s apart do not, because the timer has already cleared the first tap, so the second
            // tap starts a new sequence.
            if (TouchInput.instance.Tap)
            {
                if (hasTappedOnce)
                {
                    hasTappedTwice = true;
                }
                hasTappedOnce = true;
                if (hasTappedTwice && TouchInput.instance.Tap && !Slot1Used)
                {
                    if (UseSlot1 != null)
                    {
                        if (UseSlot1.quantity != 0)
                        {
                            UseSlot1.Use();
                            inventory.RemoveItemQuantity(UseSlot1);
                            Slot1Used = true;
                            slot1BG.color = Color.magenta;
                            slot1Img.sprite = UseSlot1.useIcon;
                            slot1Use.Raise();
                        }
                        else
                        {
                            PopUpManager.instance.ShowMessage("You have no more " + UseSlot1.name, 0);
                        }
                    }
                    // The tap state is reset here even if the slot was empty or out of stock, so
                    // the next tap starts a fresh double tap.
                    hasTappedTwice = false;
                    hasTappedOnce = false;
                    doubleTapTimer = 0;
                }
            }
            if (hasTappedOnce)
            {
                doubleTapTimer += Time.deltaTime;
                if (doubleTapTimer >= doubleTapTimeLimit)
                {
                    hasTappedOnce = false;
                    hasTappedTwice = false;
                    doubleTapTimer = 0;
                }
            }
            // Slot 2 needs no timing. One swipe uses it, and the out-of-stock message matches slot
            // 1's.
            if (TouchInput.instance.SwipeUp && !Slot2Used && UseSlot2 != null)
            {
                if (UseSlot2.quantity != 0)
                {
                    UseSlot2.Use();
                    inventory.RemoveItemQuantity(UseSlot2);
                    Slot2Used = true;
                    slot2BG.color = Color.magenta;
                    slot2Img.sprite = UseSlot2.useIcon;
                    slot2Use.Raise();
                }
                else
                {
                    PopUpManager.instance.ShowMessage("You have no more " + UseSlot2.name, 0);
                }
            }
        }
    }

    public void RestartItemsUI()
    {
        FillSlots();
    }
}
