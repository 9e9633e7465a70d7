/*
 * Pools one instance per sewer prefab, using the equipped skin's sewers when it lists any, and
 * shows one at a time. When sewerActive turns true, Update picks a random pooled sewer, places it
 * at x 13, stops vehicles and raises active. Once that sewer has moved past x -13, it returns to
 * the pool, vehicles resume, inactive is raised and sewerActive is cleared. ResetSewer hides all
 * of them at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class SewerSystem : MonoBehaviour
{

	[Header("Get Skin")]
	public SkinInventory skinInventory;

	private float _spawnTime;

    [Header("Variables")]
    public BoolVariable isScrolling;
    public BoolVariable vehiclesActive;

    [Header("Call sewer or not")]
    public BoolVariable sewerActive;
    public GameEvent active;
    public GameEvent inactive;

    float timeSinceLastSpawn;
    private float _maxSpawnDistance;

    int currentSewer;
    bool sewerSet;

    [Header("Default prefabs")]
	public List<GameObject> sewerPrefabs = new List<GameObject>();
	private List<GameObject> sewer = new List<GameObject>();

	[Header("Time range to spawn crumbs")]
    public float minSpawnTime = 4;
    public float maxSpawnTime = 10;

    [Header("Ground Height")]
    public float spawnYPos = -3.1f;

    private Vector2 poolPosition = new Vector2(-10f, -10f);
    private float spawnXPos = 13f;

    // Start is called before the first frame update
    void Start()
    {
	    if(skinInventory.currentEquipSkin.sewers.Count!=0)
		sewerPrefabs = skinInventory.currentEquipSkin.sewers;
	    
	    sewerActive.value = false;
	    SpawnCrumbs();
	    _spawnTime = minSpawnTime;
    }
    
	public void SpawnCrumbs()
	{
		for (int i = 0; i < sewerPrefabs.Count; i++)
		{
			// Index i matches the instance just added only while sewer started empty, so this runs
			// once, from Start.
			sewer.Add(Instantiate(sewerPrefabs[i], poolPosition, Quaternion.identity));
			sewer[i].transform.SetParent(gameObject.transform);
			sewer[i].SetActive(false);
		}
	}

    // Update is called once per frame
    void Update()
    {
	    if (sewerActive.value)
	    {
	    
		if (!sewerSet)
		{
			// Integer Random.Range excludes the maximum, giving 0 to Count - 1, so the pool must
			// hold at least one sewer.
			currentSewer = Random.Range(0, sewer.Count);
			
			vehiclesActive.value = false;
			active.Raise();
			
			sewer[currentSewer].SetActive(true);
			sewer[currentSewer].transform.position = new Vector2(spawnXPos, spawnYPos);
			sewerSet = true;
		}

		if (sewer[currentSewer].transform.position.x < -13)
		{
			sewer[currentSewer].transform.position = poolPosition;
			sewer[currentSewer].SetActive(false);
			inactive.Raise();
			vehiclesActive.value = true;
			

			sewerSet = false;
			sewerActive.value=false;
		}
	    }
    }

    public void ResetSewer()
    {
	    inactive.Raise();
	    sewerSet = false;
	    for (int i = 0; i < sewer.Count; i++)
	    {
		    sewer[i].transform.position = poolPosition;
		    sewer[i].SetActive(false);
	    }
    }
}
