using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty stand-in scene, with time, saved prefs and the services reset, and
/// builds its objects as a scene would: fields set while the object is inactive, then activated.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected SceneTest()
    {
        EngineHost.Reset();
        PlayerPrefs.DeleteAll();
        Social.Reset();
        Advertisement.ready = true;
        Advertisement.nextResult = ShowResult.Finished;
        CloudSave.Clear();
        UnityEngine.Random.InitState(7);
    }

    public void Dispose()
    {
        EngineHost.Reset();
    }

    protected static FloatVariable Float(float value = 0, string name = "")
    {
        return EngineHost.LoadAsset<FloatVariable>(name, v => { v.value = value; v.baseValue = value; });
    }

    protected static BoolVariable Bool(bool value = false)
    {
        return EngineHost.LoadAsset<BoolVariable>("", v => v.value = value);
    }

    protected static IntVariable Int(int value = 0)
    {
        return EngineHost.LoadAsset<IntVariable>("", v => v.value = value);
    }

    protected static GameEvent Event()
    {
        return ScriptableObject.CreateInstance<GameEvent>();
    }

    protected static T Spawn<T>(Action<T> setup = null, GameObject parent = null) where T : Component
    {
        return EngineHost.Spawn(setup, parent);
    }

    protected static T Child<T>(GameObject parent, string name = null) where T : Component
    {
        var go = new GameObject(name ?? typeof(T).Name);
        go.transform.SetParent(parent.transform);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// A GameEventListener that hands the event to a handler, as the scene wires it.
    /// </summary>
    protected static GameEventListener Listen(GameEvent gameEvent, UnityAction response)
    {
        return Spawn<GameEventListener>(l =>
        {
            l.Event = gameEvent;
            l.Response = new UnityEvent();
            l.Response.AddListener(response);
        });
    }

    protected static Collider2D Tagged(string tag)
    {
        var go = new GameObject(tag) { tag = tag };
        return go.AddComponent<BoxCollider2D>();
    }

    protected static void Swipe(Vector2 from, Vector2 to)
    {
        EngineHost.Press(from);
        EngineHost.Release(to);
    }
}
