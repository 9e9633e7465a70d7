/*
 * On each physics step, sets the body's velocity to the left at its own speed times the global
 * scroll speed, or to zero while scrolling is off.
 */
using UnityEngine;

public class ScrollBackground : MonoBehaviour
{
    public float scrollSpeed;
    public BoolVariable isScrolling;
    public FloatVariable globalScrollSpeed;

    public Rigidbody2D rb2d;

    void FixedUpdate()
    {
        if (isScrolling.value)
        {
            float currentScrollSpeed = scrollSpeed * globalScrollSpeed.value;
            rb2d.velocity = new Vector2(-currentScrollSpeed, 0);
        }
        else
        {
            rb2d.velocity = Vector2.zero;
        }
    }

}
