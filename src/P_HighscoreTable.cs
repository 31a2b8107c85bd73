using UnityEngine;

public class P_HighscoreTable : GuiALRORIO<P_HighscoreTable>
{
    public UILabel scoreLabel;

    /// <summary>
    /// Shows the best round score saved on this machine.
    /// </summary>
    public void GetScores()
    {
        scoreLabel.text = PlayerPrefs.GetFloat("Highscore").ToString("000");
    }
}
