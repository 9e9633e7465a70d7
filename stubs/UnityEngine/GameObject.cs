// Stand-in for Unity's GameObject (engine not rebuilt): components, hierarchy activation and the
// lifecycle messages that follow it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfState = true;
        /// <summary>
        /// A prefab lives outside the running scene: it gets no lifecycle calls and Find skips it.
        /// </summary>
        internal bool isPrefab;
        private bool liveActive;

        public string tag = "Untagged";

        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool wake)
        {
            this.name = name;
            isPrefab = EngineHost.buildingPrefab;
            transform = new Transform();
            Attach(transform);
            EngineHost.sceneObjects.Add(this);
            if (wake) RefreshActiveState();
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb) EngineHost.behaviours.Add(mb);
        }

        public bool activeSelf { get { return activeSelfState; } }

        public bool activeInHierarchy
        {
            get { return activeSelfState && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Active in the running scene: what the lifecycle follows.
        /// </summary>
        internal bool IsLive { get { return !isPrefab && !destroyed && !EngineHost.cloning && activeInHierarchy; } }

        public void SetActive(bool value)
        {
            if (activeSelfState == value) return;
            activeSelfState = value;
            RefreshActiveState();
        }

        /// <summary>
        /// Sends Awake/OnEnable or OnDisable to this object and its children whose live state changed.
        /// </summary>
        internal void RefreshActiveState()
        {
            bool live = IsLive;
            if (live != liveActive)
            {
                liveActive = live;
                foreach (Component c in components.ToArray())
                {
                    if (!(c is MonoBehaviour mb)) continue;
                    if (live) mb.Wake();
                    else
                    {
                        if (mb.enabled) mb.Send("OnDisable");
                        EngineHost.StopCoroutines(mb);
                    }
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.RefreshActiveState();
            }
        }

        /// <summary>
        /// Any string is compared as it stands here, while Unity reports an error when the tag is
        /// not defined in the project.
        /// </summary>
        public bool CompareTag(string value) { return tag == value; }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            Attach(c);
            c.OnAdded();
            if (c is MonoBehaviour mb && IsLive) mb.Wake();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t) return t;
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in transform.children)
            {
                if (!child.gameObject.activeSelf) continue;
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            CollectInChildren(list);
            return list.ToArray();
        }

        private void CollectInChildren<T>(List<T> list)
        {
            list.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children)
            {
                if (child.gameObject.activeSelf) child.gameObject.CollectInChildren(list);
            }
        }

        /// <summary>
        /// This walk returns components on inactive objects too, unlike Unity, whose
        /// GetComponentInParent by default looks only at active GameObjects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>
        /// Calls the named method on every script of this object, as the physics engine does for
        /// trigger messages.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            if (!IsLive) return;
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb) mb.Send(methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            return EngineHost.sceneObjects.FirstOrDefault(g => g.name == name && g.IsLive);
        }
    }
}
