// Stand-in for the Unity engine: the frame loop the host drives, messages sent by name,
// coroutines, time and input. Only the members that src/, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

// What Unity does for the scripts: the host builds a scene, then calls Frame.
public static class Engine
{
    public static readonly List<GameObject> objects = new();
    internal static readonly List<GameObject> doomed = new();
    internal static int frame;

    // Empties the scene and the engine's state, for a new scene.
    public static void Reset()
    {
        objects.Clear();
        doomed.Clear();
        frame = 0;
        Physics.touching.Clear();
        PlayerPrefs.prefs.Clear();
        Input.keysDown.Clear();
        Application.loadedLevel = 0;
    }

    // One frame: Start, physics, Update, coroutines, then pending Destroy.
    public static void Frame()
    {
        frame++;
        foreach (var b in Live())
            if (!b.started) { b.started = true; Send(b, "Start", null); }
        Physics.Step();
        foreach (var b in Live())
            if (b.started) Send(b, "Update", null);
        foreach (var b in Behaviours())
            foreach (var r in b.routines.ToList())
                if (b.routines.Contains(r) && r.ready()) { b.routines.Remove(r); Step(b, r.routine); }
        foreach (var go in doomed.Distinct().ToList())
            foreach (var o in objects.Where(o => o.transform.IsChildOf(go.transform)).ToList())
            {
                if (o.activeInHierarchy) Activate(o, false);
                objects.Remove(o);
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
        doomed.Clear();
        Input.keysDown.Clear();
    }

    static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

    static IEnumerable<MonoBehaviour> Live() => Behaviours().Where(b => b.enabled && b.gameObject.activeInHierarchy);

    internal static void Activate(GameObject o, bool on) => o.GetComponents<MonoBehaviour>().ToList().ForEach(b => Wake(b, on));

    internal static void Wake(MonoBehaviour b, bool on)
    {
        if (on && !b.awoken) { b.awoken = true; Send(b, "Awake", null); }
        if (b.enabled) Send(b, on ? "OnEnable" : "OnDisable", null);
        if (!on) b.routines.Clear();
    }

    // Calls the named method of any visibility, with or without its parameter; false when there is none.
    internal static bool Send(Component c, string message, object arg)
    {
        for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
        {
            var m = t.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (m == null) continue;
            var p = m.GetParameters();
            try { m.Invoke(c, p.Length == 0 ? null : new[] { arg is IConvertible ? Convert.ChangeType(arg, p[0].ParameterType) : arg }); }
            catch (TargetInvocationException e) { Log(e.InnerException); }
            return true;
        }
        return false;
    }

    static void Log(Exception e) => Debug.LogError(e.GetType().Name + ": " + e.Message);

    // Runs a coroutine to its next yield and keeps it until what it waits for comes.
    internal static void Step(MonoBehaviour b, IEnumerator routine)
    {
        try { if (!routine.MoveNext()) return; }
        catch (Exception e) { Log(e); return; }
        int f = frame;
        float now = Time.time;
        b.routines.Add((routine, routine.Current switch
        {
            WaitForSeconds w => () => Time.time >= now + w.seconds - 0.0001f,
            WaitForEndOfFrame => () => frame >= f,
            _ => () => frame > f,
        }));
    }
}

public static class Time
{
    public static float deltaTime => 0.02f;
    public static float time => Engine.frame * deltaTime;
}

public enum KeyCode { None, C, LeftControl, RightControl, Mouse0, Mouse1, Mouse2 }

public static class Input
{
    // Set by the host for the next frame.
    public static Vector3 mousePosition;
    public static readonly HashSet<KeyCode> keysDown = new();

    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    public static bool GetMouseButtonDown(int button) => keysDown.Contains(KeyCode.Mouse0 + button);
}

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class WaitForEndOfFrame { }

public class Coroutine { }

[AttributeUsage(AttributeTargets.Field)]
public class SerializeField : Attribute { }
