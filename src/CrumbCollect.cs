using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

#region ================
/// <summary>
/// One crumb. An "Eat" overlap marks it edible, a swipe down or auto eat consumes it, and trigger
/// tags from the level reset and recycle it.
/// </summary>
public class CrumbCollect : MonoBehaviour {

    // Events that are called by crumb
    [Header("Events to Call")]
    public GameEvent addNormalCrumb; // Sends adds 1 normal crumb to inventory
    public GameEvent addSuperCrumb;  // Sends adds 1 super crumb to inventory
    public GameEvent addJewelbug;    // Sends adds 1 jewelbug to inventory

    [Space(20)]
    public GameEvent canEat; // Raised every crumb pass
    public GameEvent hasEaten; // Raised every crumb touch
    public GameEvent autoEaten; // Raised if auto eat powerup is on
    public BoolVariable comboStoped;
    public GameEvent passedTrought;

    [Space(20)]
    public bool isColliding;
    public bool alreadyCollided;

    // These two vars configurate the crumb as a normal collect crumb or a super collect crumb
    [Space(20)]
    public bool isSuperCrumb; // If this crumb is configured as a Super crumb
    public BoolVariable isSuper; //Calls the Super Crumb functions

    [Space(20)]
    public bool isJewelbug; // If this crumb is configured as a Jewelbug
    public BoolVariable isJewelbugVar; //Calls the Jewelbug functions

    public bool beenEaten;

    Collider2D col;
    SpriteRenderer[] sprRen;
    Animator anim;
    Rigidbody2D rb2d;

    [Space(20)]
    public BoolVariable autoEat;

    private void Awake()
    {
        col = GetComponent<Collider2D>();
        // At least two child SpriteRenderers are required; indexes 0 and 1 are hidden and shown
        // together.
        sprRen = GetComponentsInChildren<SpriteRenderer>();
        anim = GetComponent<Animator>();
        // The parent body is the object that "Crumb Deactivate" turns off, which disables the
        // whole crumb group.
        rb2d = GetComponentInParent<Rigidbody2D>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag ("Eat"))
        {
            isColliding = true;

            if (isSuperCrumb)
            {
                isSuper.value = true;
            }
            if (isJewelbug)
            {
                isJewelbugVar.value = true;
            }

            // This bool protects the crumb from being cound multiple times without the player actually eating the crumb
            if (alreadyCollided == false)
            {
                canEat.Raise();
            }

            // alreadyCollided is cleared only by "Crumb Reactivate", so canEat is raised once per
            // pass even though OnTriggerStay2D repeats this block.
            alreadyCollided = true;
        }
        if (other.CompareTag("Combo Stop Collider"))
        {
            if (!beenEaten)
            {
                // Only an uneaten crumb reaching this collider stops the combo.
                comboStoped.value = true;
            }
        }
        if (other.CompareTag("Passed Trought Collider"))
        {
            comboStoped.value = false;
            if (!beenEaten)
            {
                passedTrought.Raise();
            }
        }

        if (other.CompareTag("Crumb Reactivate"))
        {
            if(isSuperCrumb)
            {
                isSuper.value = false;
            }

            if(isJewelbug)
            {
                isJewelbugVar.value = false;
            }

            // "Crumb Reactivate" returns a pooled crumb to its uneaten, visible state for its next
            // pass.
            sprRen[0].enabled = true;
            sprRen[1].enabled = true;

            alreadyCollided = false;
            beenEaten = false;
        }

        if (other.CompareTag ("Crumb Deactivate"))
        {
            rb2d.gameObject.SetActive(false);
        }

        if (other.CompareTag("Auto Eat"))
        {
            // if the auto eat mode is on, the bug collects all crumbs while moving and active
            if (autoEat.value && isColliding && !beenEaten)
            {
                // Auto eat also needs an "Eat" overlap (isColliding), so a crumb is only
                // auto-collected while it is inside the eating area.
                hasEaten.Raise();

                beenEaten = true;

                autoEaten.Raise();

                if (isJewelbug)
                {
                    // A jewelbug also counts as a normal or super crumb; both events are raised.
                    addJewelbug.Raise();
                }

                if (isSuperCrumb)
                {
                    addSuperCrumb.Raise();
                }
                else
                {
                    addNormalCrumb.Raise();
                }

                anim.Play("Crumb_Eat_Effect");
                StartCoroutine(DeactivateRenderer());

                // The collider stays off for 0.8 s so the crumb cannot trigger again right away;
                // beenEaten blocks eating again until "Crumb Reactivate".
                col.enabled = false;

                StartCoroutine(ReactivateCollider());
            }
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.CompareTag("Eat"))
        {
            isColliding = true;

            if (isSuperCrumb)
            {
                isSuper.value = true;
            }
            if (isJewelbug)
            {
                isJewelbugVar.value = true;
            }

            if (alreadyCollided == false)
            {
                canEat.Raise();
            }

            alreadyCollided = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        // This runs on leaving any collider, whatever its tag, and clears the edible state.
        isColliding = false;
        if(isSuperCrumb)
        {
            isSuper.value = false;
        }
        if(isJewelbug)
        {
            isJewelbugVar.value = false;
        }
    }

    private void Update()
    {
        // If swipe down is trigger and we have touched a crumb
        if (TouchInput.instance.SwipeDown && isColliding && !beenEaten)
        {
            hasEaten.Raise();

            beenEaten = true;

            if (isJewelbug)
            {
                addJewelbug.Raise();
            }

            if(isSuperCrumb)
            {
                addSuperCrumb.Raise();
            }
            else
            {
                addNormalCrumb.Raise();
            }

            anim.Play("Crumb_Eat_Effect");
            StartCoroutine(DeactivateRenderer());

            col.enabled = false;

            StartCoroutine(ReactivateCollider());
        }
        
    }

    IEnumerator DeactivateRenderer()
    {
        // The 0.02 s delay lets the eat animation start before the sprites are hidden.
        yield return new WaitForSeconds(.02f);

        sprRen[0].enabled = false;
        sprRen[1].enabled = false;
    }

    IEnumerator ReactivateCollider()
    {
        yield return new WaitForSeconds(.8f);

        col.enabled = true;
        
    }
}
#endregion
