/*
 * Keeps a pool of crumb and jewelbug objects and places them at ground height as the run goes on.
 * Start takes prefabs and odds from the equipped skin's spawn table, or from the inspector lists
 * when there is none, and builds the pool through SpawnCrumbs. Each Update, while crumbsActive is
 * set, either a timer or the shared deltaDistance counter decides when to spawn. A weighted roll
 * picks the crumb, and extra rolls and distance milestones can place a jewelbug instead. Placed
 * objects are reused once their x drops below a left limit.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class CrumbPool : MonoBehaviour
{

    [Header("Get Skin")]
    public SkinInventory skinInventory;
    /// <summary>
    /// Null when the equipped skin has no table; SpawnCrumbs then uses the inspector lists.
    /// </summary>
    CrumbSpawnTable currentTable;

    [Header("Default Probabilities")]
    public List<float> probabilities;
    public float jewelBugProbability;

    [Header("Default prefabs")]
    public List<GameObject> jewelbugPrefabs = new List<GameObject>();
    public List<GameObject> crumbPrefabs = new List<GameObject>();
    private List<GameObject> crumbs = new List<GameObject>();
    private List<GameObject> jewelbugs = new List<GameObject>();

    [Header("Time range to spawn crumbs")]
    public bool useTimeToSpawn;
    public float minSpawnTime = 4f;
    private float _spawnTime;
    public float maxSpawnTime = 10f;


    [Header("Distance range to spawn crumbs")]
    public FloatVariable distance;
    /// <summary>
    /// Overwritten on every active Update (6 with adCrumbs, 8 otherwise); the inspector value only
    /// sets the first threshold in Start.
    /// </summary>
    public int minSpawnDistance = 20;
    public int maxSpawnDistance = 100;


    [Header("Ground Height")]
    public float spawnYPos = -3.1f;
    /// <summary>
    /// Its x of -30 is below both reuse limits (-20 and -28), so a parked object counts as free.
    /// </summary>
    private Vector2 poolPosition = new Vector2(-30, -20);
    private float spawnXPos = 12f;


    [Header("Variables")]
    public BoolVariable isScrolling;
    public FloatVariable eatChain;
    public float eatChainComboStart = 10f;
    public BoolVariable adCrumbs;

    [Header("Updated by an external component")]
    public FloatVariable deltaDistance;
    /// <summary>
    /// When deltaDistance reaches this threshold, distance mode tries a spawn and draws a new
    /// threshold.
    /// </summary>
    private float _deltaDistance;


    [Header("Jewelbug Prize")]
    public int prizeJewelbugDistance;

    [Space(5)]
    public int prizeJewelbugDistancePlus;

    [Space(5)]
    public int prizeJewelbugDistancePlus2;
    /// <summary>
    /// Next prize milestone in distance mode; it grows by the current step after each milestone.
    /// </summary>
    private int _prizeJewelbugDistance;

    [Space(5)]
    public int jewelbugsLimit = 1;
    int jewelbugsCalled = 0;

    [Header("Call crumbs or not")]
    public BoolVariable crumbsActive;


    float timeSinceLastSpawn;
    /// <summary>
    /// x for the next distance-mode spawn: spawnXPos plus the spawnOffset of the crumb rolled on
    /// the previous spawn.
    /// </summary>
    float _spawnXPos;
    float _maxSpawnDistance;
    /// <summary>
    /// Keeps its last value when no roll hits, so the previous crumb type is used again (index 0 at
    /// first).
    /// </summary>
    int currentCrumb;
    bool isJewelbug = false;
    bool prizeJewelbugAppeared = false;
    CrumbId crumbId;


    private void Start()
    {
        currentTable = skinInventory.currentEquipSkin.crumbTable;
        // Held off while the pool is built; SpawnCrumbs sets it true once the lists are filled.
        crumbsActive.value = false;
        SpawnCrumbs();
        _spawnTime = minSpawnTime;
        deltaDistance.value = 0;
        _deltaDistance = minSpawnDistance;
        _spawnXPos = spawnXPos;
        _prizeJewelbugDistance = prizeJewelbugDistance;
    }


    public void SpawnCrumbs()
    {
        // jewelbugs[i] and crumbs[i] match the new objects only because both lists start empty.
        // With a table, its odds also replace the inspector defaults.
        if (currentTable == null)
        {
            for (int i = 0; i < jewelbugPrefabs.Count; i++)
            {
                jewelbugs.Add(Instantiate(jewelbugPrefabs[i], poolPosition, Quaternion.identity));
                jewelbugs[i].transform.SetParent(gameObject.transform);
                jewelbugs[i].SetActive(false);
            }

            for (int i = 0; i < crumbPrefabs.Count; i++)
            {
                crumbs.Add(Instantiate(crumbPrefabs[i], poolPosition, Quaternion.identity));
                crumbs[i].transform.SetParent(gameObject.transform);
                crumbs[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < currentTable.jewelbugPrefabs.Count; i++)
            {
                jewelbugs.Add(Instantiate(currentTable.jewelbugPrefabs[i], poolPosition, Quaternion.identity));
                jewelbugs[i].transform.SetParent(gameObject.transform);
                jewelbugs[i].SetActive(false);
            }

            for (int i = 0; i < currentTable.crumbPrefabs.Count; i++)
            {
                crumbs.Add(Instantiate(currentTable.crumbPrefabs[i], poolPosition, Quaternion.identity));
                crumbs[i].transform.SetParent(gameObject.transform);
                crumbs[i].SetActive(false);
            }

            probabilities = currentTable.probabilities;
            jewelBugProbability = currentTable.jewelBugProbability;
        }


        crumbsActive.value = true;
    }

    void Update()
    {
        if (crumbsActive.value == true)
        {
            // Ad crumbs use a fixed gap of 6; otherwise gaps run from 8 up to maxSpawnDistance.
            if (adCrumbs.value == true)
            {
                minSpawnDistance = 6;
                _maxSpawnDistance = minSpawnDistance;
            }
            else
            {
                minSpawnDistance = 8;
                _maxSpawnDistance = maxSpawnDistance;
            }

            if (useTimeToSpawn == true)
            {
                timeSinceLastSpawn += Time.deltaTime;
                if (timeSinceLastSpawn >= _spawnTime)
                {
                    // The next wait is drawn before the spawn attempt. If the chosen object is
                    // still in use, nothing spawns and the timer is not reset, so the attempt
                    // repeats while the timer exceeds the new wait.
                    _spawnTime = Random.Range(minSpawnTime, maxSpawnTime);

                    // Tries crumbs from the last index down and takes the first whose roll hits.
                    // For example, with odds [100, 30, 10], index 2 wins 10% of the time, index 1
                    // wins 27% and index 0 wins the rest.
                    for (int i = crumbs.Count - 1; i >= 0; i--)
                    {
                        if (Random.Range(0f, 100f) <= probabilities[i])
                        {
                            currentCrumb = i;
                            break;
                        }
                    }
                    // Two rolls. With jewelBugProbability 10, the first passes about 10% of the
                    // time and the second, over 0 to 50, about 20%, which gives roughly 2% per
                    // spawn.
                    if (Random.Range(0f, 100f) <= jewelBugProbability)
                    {
                        if (Random.Range(0f, 50f) <= jewelBugProbability)
                        {

                            isJewelbug = true;


                        }
                    }

                    // The prize jewelbug is the second pooled jewelbug, so this mode needs at
                    // least two jewelbug prefabs.
                    if (distance.value >= prizeJewelbugDistance && prizeJewelbugAppeared == false)
                    {
                        jewelbugs[1].SetActive(true);
                        jewelbugs[1].transform.position = new Vector2(spawnXPos, spawnYPos);
                        timeSinceLastSpawn = 0;
                        isJewelbug = false;
                        prizeJewelbugAppeared = true;
                    }
                    else
                    {
                        if (isJewelbug == true && jewelbugsCalled < jewelbugsLimit)
                        {
                            if (jewelbugs[0].transform.position.x < -20f)
                            {
                                jewelbugsCalled++;
                                jewelbugs[0].SetActive(true);
                                jewelbugs[0].transform.position = new Vector2(spawnXPos, spawnYPos);
                                timeSinceLastSpawn = 0;
                                isJewelbug = false;
                            }
                        }
                        else
                        {
                            if (crumbs[currentCrumb].transform.position.x < -20f)
                            {
                                crumbs[currentCrumb].SetActive(true);
                                crumbs[currentCrumb].transform.position = new Vector2(spawnXPos, spawnYPos);
                                timeSinceLastSpawn = 0;
                                isJewelbug = false;
                            }
                        }
                    }
                }
            }
            else
            {
                if (deltaDistance.value >= _deltaDistance)
                {
                    // Ad crumbs keep their fixed gap.
                    if (adCrumbs.value == true)
                    {
                        _maxSpawnDistance = minSpawnDistance;
                    }
                    else if (eatChain.value >= eatChainComboStart)
                    {
                        _maxSpawnDistance = maxSpawnDistance;
                    }
                    else
                    {
                        _maxSpawnDistance = maxSpawnDistance;
                    }
                    // A float range, so the threshold can be any value from minSpawnDistance to
                    // _maxSpawnDistance inclusive.
                    _deltaDistance = Random.Range(minSpawnDistance, _maxSpawnDistance);

                    for (int i = crumbs.Count - 1; i >= 0; i--)
                    {
                        if (Random.Range(0f, 100f) <= probabilities[i])
                        {
                            currentCrumb = i;
                            break;
                        }
                    }


                    if (Random.Range(0f, 100f) <= jewelBugProbability)
                    {
                        // Only a distance of exactly 500 can flag the jewelbug here, with a
                        // further 50% chance. It also marks the prize as appeared, which
                        // suppresses the next milestone's jewelbug.
                        if (distance.value == 500 && Random.Range(0f, 100f) <= 50f && prizeJewelbugAppeared == false)
                        {

                            isJewelbug = true;
                            prizeJewelbugAppeared = true;
                        }

                    }


                    // Sets the step added after the next milestone. For example, if the milestone
                    // is at 4000, the step has already switched to prizeJewelbugDistancePlus by
                    // this point, so the next milestone is 4000 plus that value.
                    if (distance.value >= 10000)
                    {
                        prizeJewelbugDistance = prizeJewelbugDistancePlus2;
                    }
                    else if (distance.value >= 4000)
                    {
                        prizeJewelbugDistance = prizeJewelbugDistancePlus;
                    }

                    // A milestone places the regular jewelbug unless prizeJewelbugAppeared is
                    // already set. In both cases it advances the milestone and resets the
                    // per-milestone jewelbug count, and no crumb spawns on this pass.
                    if (distance.value >= _prizeJewelbugDistance)
                    {
                        if (prizeJewelbugAppeared == false)
                        {
                            crumbId = crumbs[currentCrumb].GetComponent<CrumbId>();
                            jewelbugs[0].SetActive(true);
                            jewelbugs[0].transform.position = new Vector2(_spawnXPos, spawnYPos);
                            deltaDistance.value = 0;
                            isJewelbug = false;
                            _spawnXPos = spawnXPos;
                            // Uses the offset of the crumb rolled on this pass even though a
                            // jewelbug was placed. For example, spawnXPos 12 and offset 2 give 14.
                            _spawnXPos += crumbId.spawnOffset;
                        }

                        _prizeJewelbugDistance += prizeJewelbugDistance;
                        prizeJewelbugAppeared = false;
                        jewelbugsCalled = 0;
                    }
                    else
                    {
                        if (isJewelbug == true && jewelbugsCalled < jewelbugsLimit)
                        {
                            if (jewelbugs[0].transform.position.x < -28f)
                            {
                                crumbId = crumbs[currentCrumb].GetComponent<CrumbId>();
                                jewelbugsCalled++;
                                jewelbugs[0].SetActive(true);
                                jewelbugs[0].transform.position = new Vector2(_spawnXPos, spawnYPos);
                                deltaDistance.value = 0;
                                isJewelbug = false;
                                _spawnXPos = spawnXPos;
                                _spawnXPos += crumbId.spawnOffset;
                            }

                        }
                        else
                        {

                            if (crumbs[currentCrumb].transform.position.x < -28f)
                            {
                                crumbId = crumbs[currentCrumb].GetComponent<CrumbId>();
                                crumbs[currentCrumb].SetActive(true);
                                crumbs[currentCrumb].transform.position = new Vector2(_spawnXPos, spawnYPos);
                                deltaDistance.value = 0;
                                isJewelbug = false;
                                _spawnXPos = spawnXPos;
                                _spawnXPos += crumbId.spawnOffset;


                            }
                            else
                            {
                                // The rolled crumb is still in use. Setting deltaDistance to the
                                // new threshold makes the next frame pass the check again and
                                // reroll, rather than wait out a whole new gap.
                                deltaDistance.value = _deltaDistance;
                            }
                        }
                    }
                }
            }
        }


    }

    public void ResetCrumbs()
    {
        // Parking at poolPosition also makes each crumb free for reuse; jewelbugs are left where
        // they are.
        for (int i = 0; i < crumbs.Count; i++)
        {
            crumbs[i].transform.position = poolPosition;
            crumbs[i].SetActive(false);
        }
    }
}
