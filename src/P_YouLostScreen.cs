/*
 * Handles the lost screen: fades to the level list or reloads the selected level.
 */
using UnityEngine;

public class P_YouLostScreen : GuiALRORIO<P_YouLostScreen> {
	private void LoadLevels() {
		GuiManager.I.FadeOutAll();
		GuiManager.I.FadeInAShitTone(P_Levels.PT);
	}
	
	private void Replay() {
		Debug.Log("You hit replay");
		P_Levels.I.LoadSelectedLevel();
	}
}
