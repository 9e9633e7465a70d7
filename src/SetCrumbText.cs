/*
 * Shows the crumbs value followed by "C" in the sibling TextMeshProUGUI, once at start and again
 * on each UpdateCrumbs call. UpdateCrumbs depends on Start having cached the text component.
 */
using TMPro;
using UnityEngine;

public class SetCrumbText : MonoBehaviour
{
    public FloatVariable crumbs;

    private TextMeshProUGUI text;
    // Use this for initialization
    void Start ()
    {      
        text = GetComponent<TextMeshProUGUI>();
        text.text = crumbs.value+"C";
    }

    public void UpdateCrumbs()
    {
        text.text = crumbs.value + "C";
    }
}
