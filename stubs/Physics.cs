// Stand-in for the Unity engine: cameras, lights, renderers, box colliders and the physics step
// that sends their messages. Only the members that src/, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Camera : Behaviour
{
    public float fieldOfView = 60f;

    // The first enabled camera on an active object tagged MainCamera.
    public static Camera main =>
        Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

    public Ray ScreenPointToRay(Vector3 position)
    {
        float h = (float)Math.Tan(fieldOfView * Math.PI / 360);
        var local = new Vector3((2 * position.x / Screen.width - 1) * h * Screen.width / Screen.height, (2 * position.y / Screen.height - 1) * h, 1);
        return new Ray(transform.position, transform.rotation * local);
    }
}

public class Light : Behaviour { }

public class Renderer : Component
{
    public bool enabled = true;
}

public class Collider : Component
{
    public bool isTrigger;
}

// An axis-aligned box around the object's position.
public class BoxCollider : Collider
{
    public Vector3 size = Vector3.one;

    /// <summary>
    /// The box ignores rotation, scale and any center offset, so it always stays axis-aligned,
    /// unlike Unity's BoxCollider, which follows the transform.
    /// </summary>
    internal bool Overlaps(BoxCollider other)
    {
        Vector3 d = transform.position - other.transform.position, s = (size + other.size) * 0.5f;
        return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
    }

    internal bool Raycast(Ray ray, out float distance)
    {
        float near = 0, far = float.MaxValue;
        Vector3 min = transform.position - size * 0.5f, max = transform.position + size * 0.5f;
        for (int k = 0; k < 3; k++)
        {
            float o = ray.origin[k], d = ray.direction[k];
            if (Math.Abs(d) < 1e-9f)
            {
                if (o < min[k] || o > max[k]) near = float.MaxValue;
                continue;
            }
            float t1 = (min[k] - o) / d, t2 = (max[k] - o) / d;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
        }
        distance = near;
        return near <= far;
    }
}

public class Collision
{
    public GameObject gameObject;
}

public static class Physics
{
    internal static readonly HashSet<(BoxCollider, BoxCollider)> touching = new();

    static List<BoxCollider> Colliders() => Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).ToList();

    // Hits the nearest box that the ray enters.
    public static bool Raycast(Ray ray, out RaycastHit hitInfo)
    {
        // Only point is filled in, and a box that contains the ray's origin is hit at distance 0.
        // Unity also sets collider, normal and distance, and does not hit colliders the ray starts
        // inside.
        hitInfo = new RaycastHit();
        float best = float.MaxValue, d;
        foreach (var c in Colliders())
            if (c.Raycast(ray, out d) && d < best) { best = d; hitInfo.point = ray.origin + ray.direction * d; }
        return best < float.MaxValue;
    }

    // Sends OnTriggerEnter once, Stay while, Exit after, or OnCollisionEnter when neither is a trigger.
    internal static void Step()
    {
        var all = Colliders();
        touching.RemoveWhere(p => !all.Contains(p.Item1) || !all.Contains(p.Item2));
        for (int i = 0; i < all.Count; i++)
            for (int j = i + 1; j < all.Count; j++)
            {
                BoxCollider a = all[i], b = all[j];
                if (a.gameObject == b.gameObject) continue;
                bool trigger = a.isTrigger || b.isTrigger, was = touching.Contains((a, b));
                string message = null;
                if (a.Overlaps(b))
                {
                    touching.Add((a, b));
                    // No Rigidbody is needed here, and OnCollisionStay and OnCollisionExit are
                    // never sent, unlike Unity.
                    message = trigger ? (was ? "OnTriggerStay" : "OnTriggerEnter") : was ? null : "OnCollisionEnter";
                }
                else if (touching.Remove((a, b)) && trigger) message = "OnTriggerExit";
                if (message == null) continue;
                a.gameObject.Deliver(message, trigger ? (object)b : new Collision { gameObject = b.gameObject });
                b.gameObject.Deliver(message, trigger ? (object)a : new Collision { gameObject = a.gameObject });
            }
    }
}

public class AudioClip : Object { }

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public bool isPlaying { get; private set; }

    public void Play() { isPlaying = true; }
    public void Stop() { isPlaying = false; }

    // No sound device here: says what would be heard.
    public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("Sound " + clip.name + " at " + position); }
}

public static class AudioListener
{
    public static float volume = 1f;
}
