using UnityEngine;

public class PlayerControl : MonoBehaviour
{
    // Where MatchRestartSystem places the player when a match starts.
    public Vector2 startPosition;
}
