using UnityEngine;

[CreateAssetMenu(fileName = "New Currency Data", menuName = "Currency Data")]
public class CurrencyData : ScriptableObject
{
    // Keys into the localization data files.
    public string nameKey;
    public string descriptionKey;
    public string crumbPrice;
}
