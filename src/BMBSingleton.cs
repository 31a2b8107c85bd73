using UnityEngine;

/// <summary>
/// A BMB of which the scene holds one: I is the last one that woke.
/// </summary>
public class BMBSingleton<T> : BMB where T : MonoBehaviour
{
    public static T I { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        I = this as T;
    }
}
