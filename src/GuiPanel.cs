/*
 * Fades a panel by stepping its UIPanel alpha linearly from its current value once a frame in a
 * coroutine, then setting the target exactly. Fading in reactivates a hidden panel at alpha 0,
 * reaching 0 deactivates it, and each new fade stops the one under way.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// A GUI panel as GuiManager fades it: through its UIPanel's alpha, hidden once faded out.
/// </summary>
public abstract class GuiPanel : ALRORIO
{
    public void FadePanelIn(float time)
    {
        if (!gameObject.activeSelf)
        {
            GetComponent<UIPanel>().alpha = 0f;
            gameObject.SetActive(true);
        }
        Fade(1f, time);
    }

    public void FadePanelOut(float time)
    {
        if (gameObject.activeSelf)
        {
            Fade(0f, time);
        }
    }

    private void Fade(float alpha, float time)
    {
        StopAllCoroutines();
        StartCoroutine(CR_Fade(alpha, time));
    }

    private IEnumerator CR_Fade(float alpha, float time)
    {
        UIPanel panel = GetComponent<UIPanel>();
        float from = panel.alpha;
        // With a time of 0 the loop is skipped, so the alpha is set at once and nothing divides by
        // zero.
        for (float t = 0; t < time; t += Time.deltaTime)
        {
            panel.alpha = from + (alpha - from) * t / time;
            yield return null;
        }
        panel.alpha = alpha;
        if (alpha == 0f)
        {
            gameObject.SetActive(false);
        }
    }
}
