/*
 * Blanks the three skin labels at start, then fills them from a Skin's name, price and description
 * when asked.
 */
using TMPro;
using UnityEngine;

public class SetSkinDescription : MonoBehaviour
{
    public TextMeshProUGUI name;
    public TextMeshProUGUI price;
    public TextMeshProUGUI description;

    // Use this for initialization
    void Start()
    {
        name.text = string.Empty;
        price.text = string.Empty;
        description.text = string.Empty;
    }
 
    public void UpdateSkinDescriptionUI(Skin skin)
    {
        name.text = skin.name;
        // The price goes through ToString, so the label shows the number in its default
        // formatting.
        price.text = skin.price.ToString();
        description.text = skin.description;
    }
}
