using UnityEngine;

#region ================
public class CrumbEatCounter : MonoBehaviour {

    // Counts every time a crumb is touch (canEat) and successfully eaten (hasEaten)
    // As (hasEaten / canEat) * 100 = is the precisition of the player

    // --------------------------- //
    // References to via overall vars
    public FloatVariable canEat;
    public FloatVariable hasEaten;
    [Space(20)]
    public FloatVariable precision;

    public void AddCrumbCanEatCount()
    {
        canEat.value++;
        CalculatePrecision();
    }

    public void AddCrumbHasEatenCount()
    {
        hasEaten.value++;
        CalculatePrecision();
    }

    public void CalculatePrecision()
    {
        // Precision is eaten out of edible, as a percent: 8 of 10 gives 80. Float division does
        // not throw; with canEat at 0 the result is NaN or Infinity.
        float _precision = hasEaten.value / canEat.value;

        precision.value = _precision * 100;
    }
}
#endregion
