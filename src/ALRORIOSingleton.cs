using UnityEngine;

/// <summary>
/// The game's other name for BMBSingleton.
/// </summary>
public class ALRORIOSingleton<T> : BMBSingleton<T> where T : MonoBehaviour
{
}
