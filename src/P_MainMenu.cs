using UnityEngine;

public class P_MainMenu : GuiALRORIO<P_MainMenu>  
{
    //only used as a kickoff point
    //these are assigned to buttons in the editor
    public void StartGame()
    {
        // Every switch fades all panels out before fading the target in.
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_Levels.PT);
        // Only screens that store this panel can return here through Back.
        GuiManager.I.PanelsToGoBackToLater(PT);//store it to be called back later
    }

    public void Tutorial()
    {
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_Tutorial.PT);
        GuiManager.I.PanelsToGoBackToLater(PT);//store it to be called back later
    }

    public void Options()
    {
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_Options.PT);
        GuiManager.I.PanelsToGoBackToLater(PT);//store it to be called back later
    }

    public void Credits()
    {
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_Credits.PT);
        GuiManager.I.PanelsToGoBackToLater(PT);//store it to be called back later
    }

    public void MoreGames() { LinkManager.I.ClickedMoreGames(); }

    public void LeaderBoards() { ShowHighscoreTable(); }

    public void Jalrotia()
    {

    }

    public void AppleAppStore()
    {
        Application.OpenURL(LinkManager.I.iosStoreLink);
    }

    public void GooglePlayStore()
    {
        Application.OpenURL(LinkManager.I.androidStoreLink);
    }

    public void ShowHighscoreTable()
    {
        // Scores are requested before the table fades in.
        P_HighscoreTable.I.GetScores();

        // Only this panel fades out here.
        PT.FadePanelOut(0.3f);
        GuiManager.I.FadeInAShitTone(P_HighscoreTable.PT);
        GuiManager.I.PanelsToGoBackToLater(PT);//store it to be called back later
    }

    public void Back()
    {
        // Returns to whichever panel was last stored with PanelsToGoBackToLater.
        GuiManager.I.GoBack();
    }
}
