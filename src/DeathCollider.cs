using UnityEngine;

/// <summary>
/// Sits on the player's front or back hitbox and tells DeathCheck when a vehicle or a sewer's
/// attack enters it. Both hitboxes in the same frame give a middle death.
/// </summary>
public class DeathCollider : MonoBehaviour
{
    public DeathCheck deathCheck;
    public bool isFront;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponentInParent<VehicleInfo>() == null && other.GetComponentInParent<SewerDeathSystem>() == null)
        {
            return;
        }

        if (isFront)
        {
            deathCheck.frontDead = true;
        }
        else
        {
            deathCheck.backDead = true;
        }
    }
}
