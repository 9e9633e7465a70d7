// The stand-in's own host class (not part of Unity): it plays the engine's loop for the example and
// the tests. It runs frames in Unity's order (Start, FixedUpdate and the 2D bodies, Update,
// coroutines, end of frame), resets the scene and time, keeps prefabs out of the running scene and
// presses and releases a touch for Input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly Queue<(bool press, Vector2 position)> touches = new Queue<(bool, Vector2)>();
        private static double fixedTime;
        private static bool inFrame;
        private static bool atEndOfFrame;
        internal static bool buildingPrefab;
        internal static bool cloning;

        public static float frameRate = 60f;

        /// <summary>
        /// Objects created inside build are a prefab: outside the running scene until instantiated.
        /// </summary>
        public static T Prefab<T>(Func<T> build)
        {
            buildingPrefab = true;
            try { return build(); }
            finally { buildingPrefab = false; }
        }

        /// <summary>
        /// Loads an asset as Unity does: its name and fields are set before Awake and OnEnable.
        /// </summary>
        public static T LoadAsset<T>(string name, Action<T> setup = null) where T : ScriptableObject
        {
            T asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = name;
            setup?.Invoke(asset);
            asset.Send("Awake");
            asset.Send("OnEnable");
            return asset;
        }

        /// <summary>
        /// A component on a new scene object; setup runs while the object is inactive, so its fields
        /// are set before Awake, as the inspector's values would be.
        /// </summary>
        public static T Spawn<T>(Action<T> setup = null, GameObject parent = null) where T : Component
        {
            var go = new GameObject(typeof(T).Name);
            go.SetActive(false);
            if (parent != null) go.transform.SetParent(parent.transform);
            T component = go.AddComponent<T>();
            setup?.Invoke(component);
            go.SetActive(true);
            return component;
        }

        /// <summary>
        /// Queues a touch press at a screen position; each frame takes one queued press or release.
        /// </summary>
        public static void Press(Vector2 position) { touches.Enqueue((true, position)); }

        public static void Release(Vector2 position) { touches.Enqueue((false, position)); }

        public static void RunSeconds(float seconds)
        {
            // Every frame lasts exactly 1/frameRate, so seconds round to whole frames: 0.9 s at 60
            // gives 54 frames, 0.2 s gives 12.
            RunFrames((int)Math.Round(seconds * frameRate));
        }

        public static void RunFrames(int count = 1)
        {
            for (int i = 0; i < count; i++) Step();
        }

        /// <summary>
        /// Empties the scene and sets time and input back to their start.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject g in sceneObjects.ToArray()) MarkDestroyed(g);
            sceneObjects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            touches.Clear();
            Time.scaledTime = Time.realTime = fixedTime = 0;
            Time.frameCount = 0;
            Time.timeScale = 1f;
            Time.frameDelta = 0;
            Input.down = Input.up = false;
            Input.mousePosition = Vector3.zero;
        }

        private static void Step()
        {
            inFrame = true;
            float unscaled = 1f / frameRate;
            Time.frameCount++;
            Time.frameDelta = unscaled;
            Time.realTime += unscaled;
            Time.scaledTime += unscaled * Time.timeScale;
            // A queued press or release holds for exactly one frame; Input.down and Input.up clear
            // again on the next.
            Input.down = Input.up = false;
            if (touches.Count > 0)
            {
                var touch = touches.Dequeue();
                Input.mousePosition = touch.position;
                Input.down = touch.press;
                Input.up = !touch.press;
            }

            StartPending();
            while (fixedTime + Time.fixedDeltaTime <= Time.scaledTime)
            {
                Time.inFixedStep = true;
                Broadcast("FixedUpdate");
                foreach (GameObject g in sceneObjects.ToArray())
                {
                    if (!g.IsLive) continue;
                    foreach (Rigidbody2D body in g.components.OfType<Rigidbody2D>())
                    {
                        // Bodies only move by their velocity here, with no gravity, drag or
                        // collisions, unlike Unity's 2D physics.
                        if (body.bodyType != RigidbodyType2D.Static) g.transform.position += (Vector3)(body.velocity * Time.fixedDeltaTime);
                    }
                }
                fixedTime += Time.fixedDeltaTime;
                Time.inFixedStep = false;
            }
            Broadcast("Update");
            ResumeCoroutines(false);
            atEndOfFrame = true;
            ResumeCoroutines(true);
            atEndOfFrame = false;
            foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
            destroyQueue.Clear();
            inFrame = false;
        }

        private static void StartPending()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.started && mb.awoken && mb.enabled && mb.gameObject.IsLive)
                {
                    mb.started = true;
                    mb.Send("Start");
                }
            }
        }

        private static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.started && mb.enabled && mb.gameObject.IsLive) mb.Send(message);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == (object)owner).ToArray())
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }

        private static void Advance(Coroutine c)
        {
            if (c.done) return;
            if (!c.routine.MoveNext())
            {
                c.done = true;
                coroutines.Remove(c);
                return;
            }
            object wait = c.routine.Current;
            c.wait = wait;
            c.waitFrame = Time.frameCount;
            if (wait is WaitForSeconds seconds) c.resumeTime = Time.scaledTime + seconds.seconds;
            else if (wait is WaitForEndOfFrame) c.waitFrame = inFrame && !atEndOfFrame ? Time.frameCount : Time.frameCount + 1;
            else if (wait is IEnumerator nested && !(wait is CustomYieldInstruction)) c.child = StartCoroutine(c.owner, nested);
            else if (wait is Coroutine other) c.child = other;
        }

        private static bool Ready(Coroutine c, bool endOfFrame)
        {
            if (c.wait is WaitForEndOfFrame) return endOfFrame && Time.frameCount >= c.waitFrame;
            if (endOfFrame) return false;
            if (c.child != null) return c.child.done;
            if (Time.frameCount <= c.waitFrame) return false;
            if (c.wait is WaitForSeconds) return Time.scaledTime >= c.resumeTime;
            if (c.wait is CustomYieldInstruction custom) return !custom.keepWaiting;
            return true;
        }

        private static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || !Ready(c, endOfFrame)) continue;
                c.child = null;
                Advance(c);
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            // Outside a frame, as between RunFrames calls, the object goes at once, whereas Unity
            // always waits until after the current Update loop.
            if (inFrame) destroyQueue.Add(obj);
            else DestroyNow(obj);
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                g.SetActive(false);
                g.transform.SetParent(null, false);
                MarkDestroyed(g);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.enabled && c.gameObject.IsLive) mb.Send("OnDisable");
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour b) { behaviours.Remove(b); StopCoroutines(b); }
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        private static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            sceneObjects.Remove(g);
            foreach (Component c in g.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour mb) { behaviours.Remove(mb); StopCoroutines(mb); }
            }
            foreach (Transform child in g.transform.children.ToArray()) MarkDestroyed(child.gameObject);
        }
    }
}
