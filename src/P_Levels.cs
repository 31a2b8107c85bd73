/*
 * Loads the level whose index selectedLevel holds, 1 at start.
 */
using UnityEngine;

public class P_Levels : GuiALRORIO<P_Levels>
{
    public int selectedLevel = 1;

    public void LoadSelectedLevel()
    {
        Application.LoadLevel(selectedLevel);
    }
}
