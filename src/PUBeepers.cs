using UnityEngine;

/// <summary>
/// The power-up: a hit plays its beep.
/// </summary>
public class PUBeepers : BMBSingleton<PUBeepers>, IPowerUp
{
    public AudioSource beep;

    public void OnHit()
    {
        beep.Play();
    }
}
