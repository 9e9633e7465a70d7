/*
 * Fills a name, price and description panel from either an Item or a CurrencyData. Item fields are
 * shown directly. Currency name and description are looked up by localization key, and its price
 * string is shown as is. Start clears only the price label.
 */
using TMPro;
using UnityEngine;

public class SetItemDescription : MonoBehaviour
{
    public TextMeshProUGUI name;
    public TextMeshProUGUI price;
    public TextMeshProUGUI description;

    public void Start()
    {
        price.text = string.Empty;
    }
    
    public void UpdateDescriptionUI(Item item)
    {
        name.text = item.name.ToString();
        // TextMesh Pro replaces the sprite tag with sprite index 1 of the active sprite asset. A
        // price of 50 shows as "50" followed by that icon.
        price.text = item.price + " <sprite index=1>";
        description.text = item.description.ToString();
    }

    public void UpdateCrumbDescriptionUI(CurrencyData data)
    {
        name.text = TextLocalizationManager.instance.GetLocalizedValue(data.nameKey);
        price.text = data.crumbPrice;
        description.text = TextLocalizationManager.instance.GetLocalizedValue(data.descriptionKey);
    }
}
