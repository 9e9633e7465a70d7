/*
 * Places a mark where the recorded death happened. Once the distance reaches lastDied minus
 * distanceOffsetValue, it shows the pooled mark at a fixed spot and sets deathMarkScrollSpeed to
 * 6. It hides the mark after its x passes -25.
 */
using UnityEngine;

public class LastDeath : MonoBehaviour
{
    [Header("Mark to Spawn")]
    public GameObject deathMark;
    GameObject deathM;

    [Header("External Variables")]
    public FloatVariable distance;
    public FloatVariable lastDied;
    public FloatVariable deathMarkScrollSpeed;
    float _lastDied;

    [Header("Position to Spawn")]
    public Vector2 instantiatePos;

    [Header("Offset to Spawn")]
    public float distanceOffsetValue;

    [Header("State")]
    public BoolVariable lastDeathIsActive;
    public bool deathMarkPlaced;



    void Start()
    {
        deathM = Instantiate(deathMark, instantiatePos, Quaternion.identity);
        deathM.transform.SetParent(gameObject.transform);
        deathM.SetActive(false);

        // With lastDied at 0, the mark stays off for this scene.
        if (lastDied.value == 0)
        {
            lastDeathIsActive.value = false;
        }

        _lastDied = lastDied.value - distanceOffsetValue;
    }

    void Update()
    {
        if (lastDeathIsActive.value == true)
        {
            // For example, lastDied 500 and offset 20 place the mark at distance 480. The active
            // flag is then cleared, so the mark is placed once per activation.
            _lastDied = lastDied.value - distanceOffsetValue;

            if (distance.value >= _lastDied && deathMarkPlaced == false)
            {
                deathMarkScrollSpeed.value = 6;
                deathM.SetActive(true);
                deathM.transform.position = new Vector2(20, -0.8f);

                deathMarkPlaced = true;
                lastDeathIsActive.value = false;
            }
            else
            {
                // Speed stays 0 until placement; after that this block stops running, so 6 holds
                // until StopAndResetMark.
                deathMarkScrollSpeed.value = 0;
            }
        }

        if (deathMarkPlaced == true && deathM.transform.position.x < -25)
        {
            deathM.SetActive(false);
            deathMarkPlaced = false;
        }
    }

    public void StopAndResetMark()
    {
        deathM.SetActive(false);
        deathM.transform.position = instantiatePos;
        deathMarkScrollSpeed.value = 0;
        deathMarkPlaced = false;
    }

}
