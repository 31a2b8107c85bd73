using UnityEngine;

/// <summary>
/// Fades the GUI panels in and out, and keeps the panel to go back to.
/// </summary>
public class GuiManager : ALRORIOSingleton<GuiManager>
{
    [SerializeField]
    private float _fadeTime = 0.3f;

    private GuiPanel _goBackTo;

    public void FadeOutAll()
    {
        foreach (GuiPanel panel in FindObjectsOfType<GuiPanel>())
        {
            panel.FadePanelOut(_fadeTime);
        }
    }

    public void FadeInAShitTone(GuiPanel panel)
    {
        panel.FadePanelIn(_fadeTime);
    }

    public void PanelsToGoBackToLater(GuiPanel panel)
    {
        _goBackTo = panel;
    }

    /// <summary>
    /// Shows the panel last stored; with none stored nothing changes.
    /// </summary>
    public void GoBack()
    {
        if (_goBackTo == null)
        {
            return;
        }
        FadeOutAll();
        FadeInAShitTone(_goBackTo);
    }
}
