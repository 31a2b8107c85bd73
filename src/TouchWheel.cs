using UnityEngine;

/// <summary>
/// The steering wheel shown on the HUD.
/// </summary>
public class TouchWheel : MonoBehaviour
{
}
