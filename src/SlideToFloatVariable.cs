/*
 * Copies the sibling Slider's current value into a FloatVariable whenever SetValue is called.
 * Start must have cached the slider first.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlideToFloatVariable : MonoBehaviour
{
    public FloatVariable valueToChange;

    private Slider slider;
    // Use this for initialization
    void Start ()
    {
        slider = GetComponent<Slider>();

    }

    public void SetValue()
    {
        valueToChange.value = slider.value;
    }
}
