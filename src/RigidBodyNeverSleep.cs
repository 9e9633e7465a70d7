/*
 * At start, sets the sibling Rigidbody2D to never sleep, so physics keeps simulating it even while
 * it is at rest.
 */
using UnityEngine;

public class RigidBodyNeverSleep : MonoBehaviour
{
    private Rigidbody2D rb2d;
    private void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();

        rb2d.sleepMode = RigidbodySleepMode2D.NeverSleep;
    }
}
