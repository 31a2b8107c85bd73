/*
 * Wait, run as a coroutine, pauses _waitTime seconds (2 by default), then loads P_Levels' selected
 * level.
 */
using System.Collections;
using UnityEngine;

public class P_LoadingScreen : GuiALRORIO<P_LoadingScreen>
{
    [SerializeField]
    private float _waitTime = 2f;

    public IEnumerator Wait()
    {
        yield return new WaitForSeconds(_waitTime);
        P_Levels.I.LoadSelectedLevel();
    }
}
