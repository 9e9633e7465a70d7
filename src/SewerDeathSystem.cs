/*
 * Makes a sewer attack on a fixed cycle. While isDead is false, Update adds frame time until
 * deathLoopTime is reached, then raises attack and runs DeathHit. DeathHit enables the hit
 * collider for colActiveTime and keeps the sewer on the Midground layer for 0.3 seconds more.
 */
using System.Collections;
using UnityEngine;

public class SewerDeathSystem : MonoBehaviour
{
    public FloatVariable deathLoopTime;

    [Space(10)]

    public BoolVariable sewerActive;
    public BoolVariable isDead;

    [Space(10)]

    public FloatVariable CurrentVehicleDificulty;

    public GameEvent attack;

    SpriteRenderer[] sewerSprite;
    BoxCollider2D boxCol;
    
    float timer;
    float _timer;
    public float colActiveTime = 0.033f;

    Animator anim;

    void OnEnable(){
        anim = GetComponentInChildren<Animator>();
        sewerSprite = GetComponentsInChildren<SpriteRenderer>();
        boxCol = GetComponentInChildren<BoxCollider2D>();
        boxCol.enabled = false;

        CurrentVehicleDificulty.value = 6;
    }

    void Update()
    {
	    if (!isDead.value)
	    {
		    timer += Time.deltaTime;
		    if(timer >= deathLoopTime.value){
	            
                attack.Raise();
		        boxCol.enabled = true;
		        // Stopping the previous DeathHit keeps its collider and layer resets from landing
		        // in the middle of the new attack.
		        StopAllCoroutines();
		        StartCoroutine(DeathHit());
		        timer = 0;
		    }
	    }
    }

    IEnumerator DeathHit()
    {
	    anim.SetTrigger("Attack");
	    sewerSprite[0].sortingLayerName = "Midground";
	    yield return new WaitForSeconds(colActiveTime);
	    boxCol.enabled = false;
	    yield return new WaitForSeconds(0.3f);
	    sewerSprite[0].sortingLayerName = "Background";
    }

}
