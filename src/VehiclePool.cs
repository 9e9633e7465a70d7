using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools one object per Vehicle asset and, while vehicles are active, sends one at a time through
/// its warning move and pass.
/// </summary>
public class VehiclePool : MonoBehaviour
{
    [Header("Vehicles")]
    public List<Vehicle> vehicles = new List<Vehicle>();
    /// <summary>
    /// Parallel to vehicles: 0 easy, 1 normal, 2 hard, 3 monster, 5 wheel, as DeathCheck reads it.
    /// </summary>
    public List<int> vehicleDificulties = new List<int>();

    [Header("Variables")]
    public BoolVariable vehiclesActive;
    public FloatVariable CurrentVehicleDificulty;

    [Header("Time range to spawn vehicles")]
    public float minSpawnTime = 2f;
    public float maxSpawnTime = 5f;
    public float passTime = 1f;

    [Header("Where the warning move ends")]
    public Vector2 spawnPosition;

    private Vector2 poolPosition = new Vector2(-40, -40);
    private List<VehicleInfo> pool = new List<VehicleInfo>();

    private float timeSinceLastSpawn;
    private float spawnTime;
    private bool vehicleOut;

    void Start()
    {
        foreach (Vehicle v in vehicles)
        {
            GameObject obj = Instantiate(v.vehicleObject, poolPosition, Quaternion.identity);
            obj.transform.SetParent(gameObject.transform);

            VehicleInfo info = obj.GetComponent<VehicleInfo>();
            info.telegraphTime = v.telegraphTime;
            info.warningId = v.warningId;
            info.positionXOffset = v.positionXOfsset;
            info.warningSound = v.WarningSound;
            info.passingSound = v.PassingSound;
            info.isWar1 = v.warningId == 1;

            obj.GetComponent<Animator>().runtimeAnimatorController = v.vehicleAnimator;
            obj.SetActive(false);
            pool.Add(info);
        }

        spawnTime = Random.Range(minSpawnTime, maxSpawnTime);
    }

    void Update()
    {
        if (!vehiclesActive.value || vehicleOut)
            return;

        // Scaled time, so slow motion and pauses hold the next vehicle back.
        timeSinceLastSpawn += Time.deltaTime;
        if (timeSinceLastSpawn >= spawnTime)
        {
            timeSinceLastSpawn = 0;
            spawnTime = Random.Range(minSpawnTime, maxSpawnTime);

            int i = Random.Range(0, pool.Count);
            vehicleOut = true;
            pool[i].gameObject.SetActive(true);
            CurrentVehicleDificulty.value = vehicleDificulties[i];
            StartCoroutine(SendVehicle(i));
        }
    }

    IEnumerator SendVehicle(int i)
    {
        VehicleInfo info = pool[i];
        yield return StartCoroutine(info.MoveToPosition(info.transform, spawnPosition + new Vector2(info.positionXOffset, 0), info.telegraphTime));
        info.VehiclePass();

        yield return new WaitForSeconds(passTime);
        ReturnToPool(info);
        vehicleOut = false;
    }

    void ReturnToPool(VehicleInfo info)
    {
        info.transform.position = poolPosition;
        info.gameObject.SetActive(false);
    }

    public void ResetVehicles()
    {
        StopAllCoroutines();
        foreach (VehicleInfo info in pool)
        {
            // A vehicle stopped in its warning move ends the warning, so the next one sounds again.
            info.vehicleAudio.carWarning = false;
            ReturnToPool(info);
        }
        vehicleOut = false;
        timeSinceLastSpawn = 0;
    }
}
