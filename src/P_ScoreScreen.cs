using UnityEngine;
using System.Collections;

public class P_ScoreScreen : GuiALRORIO<P_ScoreScreen> 
{
    public UILabel scoreLabel;          // Label of the score.
    public UILabel gradeText;           // Text of what the players rank or grade is.
    public AudioClip scoreSound;

    //associate with stars and grade texture label to display dependant on grade
    [SerializeField]
    private UISprite star1;
    [SerializeField]
    private UISprite star2;
    [SerializeField]
    private UISprite star3;

    public float targetScore;

    /// <summary>
    /// update the GUI for the lastest round score.
    /// </summary>
    /// <param name="starsCnt"> number of stars player has collected.</param>
    public void UpdateGUI(int starsCnt)
    {
        if (scoreLabel == null)
        {
            Debug.LogError("We do not have the score label attached this is why you are getting the error. Please attach the score label");
            // If this hierarchy path is missing, Find returns null and GetComponent throws.
            scoreLabel = GameObject.Find("MainMenu/Camera/P_ScoreScreen/Centre/Text/ScoreTitle/Score").GetComponent<UILabel>();
        }
        // Started after the lookup, as a score of 0 writes the label at once.
        StartCoroutine(CR_ShowFinalScore());
        // assign star visablity based on star count.
        switch (starsCnt)
        {
            case 0:
                star1.spriteName = "StarGreyed";
                star2.spriteName = "StarGreyed";
                star3.spriteName = "StarGreyed";
                break;
            case 1:
                star1.spriteName = "Star copy";
                star2.spriteName = "StarGreyed";
                star3.spriteName = "StarGreyed";
                break;
            case 2:
                star1.spriteName = "Star copy";
                star2.spriteName = "Star copy";
                star3.spriteName = "StarGreyed";
                break;
            case 3:
                star1.spriteName = "Star copy";
                star2.spriteName = "Star copy";
                star3.spriteName = "Star copy";
                break;
        }
    }

    IEnumerator CR_ShowFinalScore()
    {
        // roundScore is read once, so later changes only show in the final write.
        float amount = ScoreSystem.I.roundScore;
        float current = 0;
        while (amount >= 0.5f)
        {
            yield return new WaitForEndOfFrame();
            // Each frame moves 2% of what remains. For 1000: +20 (980 left), then +19.6, and so
            // on. It stops below half a point left, so a score of 0 skips the loop.
            float add = amount * 0.02f;
            current += add;
            amount -= add;

            // "000" pads to three digits and rounds the fraction, so 7.4 shows "007".
            string postGameLabelNewText = current.ToString("000");
            if (postGameLabelNewText != scoreLabel.text)
            {   // Only update the text if it needs to be updated             
                scoreLabel.text = postGameLabelNewText;
            }
        }
        // current only approaches the score, so the exact value is written at the end.
        scoreLabel.text = ScoreSystem.I.roundScore.ToString("000");
    }
    /// <summary>
    /// assigned to button in the editor
    /// </summary>
    public void Restart()
    {
        P_Levels.I.LoadSelectedLevel();
    }

    /// <summary>
    /// assigned to button in the editor
    /// </summary>
    public void FaceBook()
    {
        LinkManager.I.ClickedFaceBook();
    }

    public void Continue()
    {
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_LoadingScreen.PT);
        // Runs on the loading screen's own component, so the coroutine does not depend on this
        // panel staying active.
        P_LoadingScreen.I.StartCoroutine(P_LoadingScreen.I.Wait());
    }

    public void Bratalin()
    {
        LinkManager.I.ClickedLogo();
    }
}
