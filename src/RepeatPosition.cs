/*
 * Wraps a scrolling object: once its x passes minus one background length, it jumps right by two
 * lengths, so two copies one length apart keep alternating.
 */
using UnityEngine;

public class RepeatPosition : MonoBehaviour
{
    public bool useColliderWith;
    private BoxCollider2D backgroundCollider;
    /// <summary>
    /// Replaced at Start by the collider's width when useColliderWith is set; that path needs a
    /// BoxCollider2D on the object.
    /// </summary>
    public float backgroundHorizontalLenght = 20.482f;

    private void Start()
    {
        backgroundCollider = GetComponent<BoxCollider2D>();
        if (useColliderWith)
        {
            backgroundHorizontalLenght = backgroundCollider.size.x;
        }
    }

    private void FixedUpdate()
    {
        if (transform.position.x < -backgroundHorizontalLenght)
        {
            Reposition();
        }
    }

    private void Reposition()
    {
        Vector2 offset = new Vector2(backgroundHorizontalLenght * 2, 0);
        transform.position = (Vector2)transform.position + offset;
    }
}
