using UnityEngine;

/// <summary>
/// Base behaviour of the game: keeps its own transform as ThisT from Awake on.
/// </summary>
public class BMB : MonoBehaviour
{
    public Transform ThisT { get; private set; }

    protected virtual void Awake()
    {
        ThisT = transform;
    }
}
