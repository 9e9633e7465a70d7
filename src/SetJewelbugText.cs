/*
 * Shows the jewelbug value followed by "J" in the sibling TextMeshProUGUI, at start and on each
 * UpdateJewelbug call. The update depends on Start having cached the text component.
 */
using TMPro;
using UnityEngine;

public class SetJewelbugText : MonoBehaviour
{
    public FloatVariable jewelbug;

    private TextMeshProUGUI text;
    
    private void Start ()
    {      
        text = GetComponent<TextMeshProUGUI>();
        text.text = jewelbug.value+"J";
    }

    public void UpdateJewelbug()
    {
        text.text = jewelbug.value + "J";
    }
}
