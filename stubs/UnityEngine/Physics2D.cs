// Stand-in for Unity's 2D physics components (engine not rebuilt). There is no collision
// detection: a body moves by its velocity each fixed step, and trigger messages reach a script
// when the host sends them with SendMessage.
namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public enum RigidbodySleepMode2D { NeverSleep, StartAwake, StartAsleep }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType;
        public RigidbodySleepMode2D sleepMode = RigidbodySleepMode2D.StartAwake;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        /// <summary>
        /// As in Unity, a box added beside a sprite takes the sprite's size.
        /// </summary>
        internal override void OnAdded()
        {
            SpriteRenderer sprite = GetComponent<SpriteRenderer>();
            if (sprite != null && sprite.sprite != null) size = sprite.sprite.size;
        }
    }
}
