// Stand-in for Unity's rendering and animation types (engine not rebuilt): nothing is drawn; they
// keep what the scripts set so the host can read it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        /// <summary>
        /// The stand-in's own: the world size of the placeholder art, which the host gives.
        /// </summary>
        public Vector2 size = new Vector2(1, 1);
    }

    public class Material : Object { }

    public class RuntimeAnimatorController : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }

    public class AnimatorControllerParameter
    {
        public string name;
    }

    /// <summary>
    /// Keeps the state last played and the parameters set; there is no state machine.
    /// </summary>
    public class Animator : Behaviour
    {
        private Dictionary<string, bool> values = new Dictionary<string, bool>();

        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1f;
        /// <summary>
        /// The stand-in's own: the state last passed to Play.
        /// </summary>
        public string playedState;

        public AnimatorControllerParameter[] parameters
        {
            get { return values.Keys.Select(k => new AnimatorControllerParameter { name = k }).ToArray(); }
        }

        public void Play(string stateName) { playedState = stateName; }

        public void SetBool(string name, bool value) { values[name] = value; }

        public bool GetBool(string name) { return values.TryGetValue(name, out bool value) && value; }

        public void SetTrigger(string name) { values[name] = true; }

        public void ResetTrigger(string name) { values[name] = false; }

        internal override void ResetForClone(GameObject owner)
        {
            base.ResetForClone(owner);
            values = new Dictionary<string, bool>();
        }
    }
}
