// Stand-in for the Unity engine: objects, components and transforms, enough to run the game's
// scripts on this machine. Only the members that src/, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
    // As in Unity, a destroyed object compares equal to null and counts as false.
    public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public static implicit operator bool(Object o) => Alive(o);
    public override bool Equals(object o) => ReferenceEquals(this, o);
    public override int GetHashCode() => base.GetHashCode();

    // Clones a GameObject with its components (not its children).
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        var source = (GameObject)original;
        var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        // Components are copied member by member, so a field pointing at another object of the
        // original still points there, and the clone always starts active. Unity's copy takes the
        // children too, redirects such references to the copies and keeps the original's active
        // state.
        foreach (var c in source.components.Skip(1)) clone.Attach(c.Clone());
        return clone;
    }

    // Destroys a GameObject at the end of the frame.
    public static void Destroy(Object obj) => Engine.doomed.Add((GameObject)obj);

    public static T[] FindObjectsOfType<T>() where T : Object => Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
}

public class GameObject : Object
{
    public string tag = "Untagged";
    internal readonly List<Component> components = new();
    bool _active = true;

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
        Attach(new Transform());
    }

    public Transform transform => (Transform)components[0];
    public Light light => GetComponent<Light>();
    public bool activeSelf => _active;
    public bool activeInHierarchy => _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value)
    {
        var tree = Engine.objects.Where(o => o.transform.IsChildOf(transform)).Select(o => (o, was: o.activeInHierarchy)).ToList();
        _active = value;
        foreach (var (o, was) in tree)
            if (o.activeInHierarchy != was) Engine.Activate(o, !was);
    }

    public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

    internal Component Attach(Component c)
    {
        c.gameObject = this;
        components.Add(c);
        if (c is MonoBehaviour b)
        {
            b.awoken = b.started = false;
            b.routines = new();
            if (activeInHierarchy) Engine.Wake(b, true);
        }
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();

    public void SendMessage(string methodName, object value = null)
    {
        if (!Deliver(methodName, value)) Debug.LogError("SendMessage " + methodName + " has no receiver!");
    }

    internal bool Deliver(string methodName, object value) => GetComponents<MonoBehaviour>().Count(b => Engine.Send(b, methodName, value)) > 0;

    // Finds an active object by name, or by the end of its path ("a/b/c").
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.transform.EndsWith(name.Split('/')));

    /// <summary>
    /// Any tag string is accepted here, and a tag that no active object has gives null; Unity
    /// throws when the tag is not defined in the project's tag list.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public Renderer renderer => GetComponent<Renderer>();
    public Light light => GetComponent<Light>();
    public Collider collider => GetComponent<Collider>();
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal Component Clone() => (Component)MemberwiseClone();
}

public class Behaviour : Component
{
    bool _enabled = true;
    public bool enabled
    {
        get => _enabled;
        set
        {
            if (_enabled == value) return;
            _enabled = value;
            if (gameObject.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable", null);
        }
    }
}

public class MonoBehaviour : Behaviour
{
    internal bool awoken, started;
    internal List<(IEnumerator routine, Func<bool> ready)> routines;

    // Runs the routine to its first yield now; the frame loop resumes it.
    public Coroutine StartCoroutine(IEnumerator routine)
    {
        Engine.Step(this, routine);
        return new Coroutine();
    }

    public void StopAllCoroutines() => routines.Clear();
}

public class Transform : Component
{
    Transform _parent;
    Quaternion _localRotation = Quaternion.identity;
    public Vector3 localPosition;

    // Setting the parent keeps the world position and rotation, as in Unity.
    public Transform parent
    {
        get => _parent;
        set { Vector3 p = position; Quaternion r = rotation; _parent = value; position = p; rotation = r; }
    }

    public Vector3 position
    {
        get => _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition;
        set => localPosition = _parent == null ? value : _parent.rotation.Inverse() * (value - _parent.position);
    }

    public Quaternion rotation
    {
        get => _parent == null ? _localRotation : _parent.rotation * _localRotation;
        set => _localRotation = _parent == null ? value : _parent.rotation.Inverse() * value;
    }

    public Vector3 forward => rotation * Vector3.forward;

    public void Rotate(float xAngle, float yAngle, float zAngle) => _localRotation *= Quaternion.Euler(xAngle, yAngle, zAngle);

    public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);

    public bool IsChildOf(Transform parent)
    {
        for (Transform t = this; t != null; t = t._parent)
            if (t == parent) return true;
        return false;
    }

    internal bool EndsWith(string[] path)
    {
        Transform t = this;
        for (int i = path.Length - 1; i >= 0; i--, t = t._parent)
            if (t == null || t.gameObject.name != path[i]) return false;
        return true;
    }
}
