// Stand-in for the Unity engine's core: objects, components, time, coroutines and the frame loop that
// the host drives (Player), in Unity's order on simulated time. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

#pragma warning disable CS0660, CS0661
public class Object
{
    public string name;
    internal bool gone;
    internal virtual bool Gone => gone;

    public static void Destroy(Object obj) => Player.doomed.Add(obj);

    // Only objects active in the hierarchy, as Unity does.
    public static T[] FindObjectsOfType<T>() where T : Object =>
        Player.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();

    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        var copy = new GameObject(original.name + "(Clone)") { activeSelf = original.activeSelf };
        copy.components.Clear();
        // Only the original's own components are cloned, shallowly. Unlike Unity, its child
        // objects are not copied, and the clones' references still point where the original's did.
        foreach (var c in original.components) copy.Add(c.Copy());
        copy.transform.parent = parent;
        if (!SceneManager.loading) foreach (var c in copy.components) Player.Wake(c);
        return copy;
    }

    // A destroyed object equals null, as in Unity.
    public static bool operator ==(Object a, Object b) => a is null || a.Gone ? b is null || b.Gone : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public static implicit operator bool(Object o) => o != null;
}

public class GameObject : Object
{
    internal readonly List<Component> components = new();
    public Transform transform { get; private set; }
    public bool activeSelf { get; internal set; } = true;
    public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
    internal override bool Gone => gone || transform.parent is not null && transform.parent.gameObject.Gone;

    public GameObject(string name)
    {
        this.name = name;
        Add(new Transform());
        Player.objects.Add(this);
    }

    public static GameObject Find(string name) => Player.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    public T AddComponent<T>() where T : Component, new()
    {
        var c = (T)Add(new T());
        if (!SceneManager.loading) Player.Wake(c);
        return c;
    }

    // A Transform added (a RectTransform, say) takes the place of the object's transform.
    internal Component Add(Component c)
    {
        c.gameObject = this;
        if (c is Transform t) { components.Remove(transform); transform = t; }
        components.Add(c);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value)
    {
        if (activeSelf == value) return;
        activeSelf = value;
        // Only this object's scripts hear of it, and never through OnDisable. Unity also sends
        // OnDisable, and sends OnEnable to scripts on child objects.
        foreach (var b in components.OfType<MonoBehaviour>().ToList())
            if (!value) b.routines.Clear();
            else if (b.isActiveAndEnabled) b.Message("OnEnable");
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    internal override bool Gone => gone || gameObject.Gone;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public T GetComponentInParent<T>()
    {
        for (var t = transform; t is not null; t = t.parent)
            if (t.GetComponent<T>() is T c) return c;
        return default;
    }

    internal virtual Component Copy() => (Component)MemberwiseClone();
}

public class Behaviour : Component
{
    /// <summary>
    /// A plain flag: changing it sends neither OnEnable nor OnDisable, which Unity does.
    /// </summary>
    public bool enabled { get; set; } = true;
    public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;
    internal List<(IEnumerator routine, double until, int frame)> routines = new();

    // Runs the routine to its next yield; it resumes in a later frame once its wait is over.
    public void StartCoroutine(IEnumerator routine)
    {
        // On an inactive object the routine still runs to its first yield and is then dropped;
        // Unity refuses with an error and runs none of it.
        if (routine.MoveNext() && gameObject.activeInHierarchy)
            routines.Add((routine, Time.now + (routine.Current is WaitForSeconds w ? w.seconds : 0), Time.frameCount));
    }

    internal void Resume()
    {
        foreach (var r in routines.ToList())
            if (Time.frameCount > r.frame && Time.now >= r.until && routines.Remove(r)) StartCoroutine(r.routine);
    }

    // Messages are found by name, private methods too.
    internal void Message(string name, params object[] args) =>
        GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);

    internal override Component Copy()
    {
        var c = (MonoBehaviour)base.Copy();
        c.started = false;
        c.routines = new();
        return c;
    }
}

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class Time
{
    public static float deltaTime;
    public static float timeScale = 1;
    internal static double now;
    internal static int frameCount;
}

public static class Application
{
    // Ends the current frame by loading the named scene.
    public static void LoadLevel(string name) => Player.next = name;
}

// The host's side: the frame loop, and messages such as OnApplicationPause sent to every script.
public static class Player
{
    public static float step = 0.1f;
    internal static readonly List<GameObject> objects = new();
    internal static readonly List<Object> doomed = new();
    internal static string next;

    internal static void Wake(Component c)
    {
        if (c is not MonoBehaviour b) return;
        // Awake is sent even on an inactive object, whereas Unity waits until the object is first
        // active.
        b.Message("Awake");
        if (b.isActiveAndEnabled) b.Message("OnEnable");
    }

    public static void Frame()
    {
        Time.deltaTime = step * Time.timeScale;
        Time.now += Time.deltaTime;
        Time.frameCount++;
        foreach (var b in Behaviours())
            if (b.isActiveAndEnabled && !b.started) { b.started = true; b.Message("Start"); }
        foreach (var b in Behaviours())
            if (b.isActiveAndEnabled && b.started) b.Message("Update");
        foreach (var b in Behaviours())
            if (b.gameObject.activeInHierarchy) b.Resume();
        foreach (var o in doomed) o.gone = true;
        doomed.Clear();
        objects.RemoveAll(o => o.Gone);
        if (next != null) { SceneManager.LoadScene(next); next = null; }
    }

    public static void Send(string message, params object[] args)
    {
        foreach (var b in Behaviours()) if (b.isActiveAndEnabled) b.Message(message, args);
    }

    static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
}

public static class Resources
{
    // The file Resources/<path>.png beside the build, as an asset named after the file; null where there is none.
    public static T Load<T>(string path) where T : Object, new() =>
        File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new T { name = Path.GetFileName(path) } : null;
}

public class Transform : Component
{
    // The world pose is kept, so setting the parent keeps it.
    public Transform parent { get; set; }
    /// <summary>
    /// Kept in world space per object, so moving or turning a parent leaves its children in place,
    /// unlike Unity.
    /// </summary>
    public Vector3 position { get; set; }
    public Quaternion rotation { get; set; } = Quaternion.identity;

    public Vector3 localPosition
    {
        get => parent is null ? position : Quaternion.Inverse(parent.rotation) * (position - parent.position);
        set => position = parent is null ? value : parent.position + parent.rotation * value;
    }

    public void Translate(float x, float y, float z, Space relativeTo)
    {
        var v = new Vector3(x, y, z);
        position += relativeTo == Space.Self ? rotation * v : v;
    }

    public void Rotate(float x, float y, float z, Space relativeTo)
    {
        var q = Quaternion.Euler(x, y, z);
        rotation = relativeTo == Space.Self ? rotation * q : q * rotation;
    }

    public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
}

public class RectTransform : Transform
{
    public Vector2 offsetMin, offsetMax;
}

public class CanvasGroup : Component
{
    public float alpha = 1;
    public bool interactable = true, blocksRaycasts = true;
}

public class Sprite : Object { }
public class Material : Object { }
public class Gradient { }

public class MeshRenderer : Component
{
    public Material material;
}

public class ParticleSystem : Component
{
    Gradient colorGradient;
    public ColorOverLifetimeModule colorOverLifetime => new() { system = this };

    // A handle: a copy of it still writes through to its system.
    public struct ColorOverLifetimeModule
    {
        internal ParticleSystem system;
        public Gradient color { get => system.colorGradient; set => system.colorGradient = value; }
    }
}

public sealed class ExecuteInEditMode : Attribute { }
