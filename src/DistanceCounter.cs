/*
 * Each entry of a collider tagged "Ruler" raises addToDistance and adds 1 to the total distance
 * and to two gap counters, one of which CrumbPool zeroes after each spawn.
 */
using UnityEngine;

public class DistanceCounter : MonoBehaviour
{
    public FloatVariable distance;
    public FloatVariable deltaDistance;
    public FloatVariable dificultyDeltaDistance;

    public GameEvent addToDistance;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Ruler"))
        {
            addToDistance.Raise();
            distance.value += 1;
            deltaDistance.value += 1;
            dificultyDeltaDistance.value += 1;
        }
    }
}
