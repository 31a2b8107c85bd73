using UnityEngine;

public class P_Options : GuiALRORIO<P_Options>  
{
    [SerializeField]
    private UILabel _qualityLabel;
    [SerializeField]
    private UISlider _qualitySlider;
    [SerializeField]
    private UILabel _qualitySliderLabel;

    [SerializeField]
    private UILabel sfxLabel;           // Label of the Sfx.
    [SerializeField]
    private UISlider sfxSlider;     // Slider for the Sfx.
    [SerializeField]
    private UILabel sfxSliderLabel;     // Label of the Sfx Slider to show the percentage.

    [SerializeField]
    private UILabel _volumeLabel;
    [SerializeField]
    private UISlider _volumeSlider;
    [SerializeField]
    private UILabel _volumeSliderLabel;

    void Start()
    {
        // Starts at the lowest level; OnQualitySliderChange below then applies the slider's
        // saved position.
        QualitySettings.SetQualityLevel(0);
        // Listeners are added before the saved values are assigned.
        _volumeSlider.onChange.Add(new EventDelegate(this.OnVolumeSliderChange)); //setup slider events for updating value
        _qualitySlider.onChange.Add(new EventDelegate(this.OnQualitySliderChange));

        _volumeSlider.value = PlayerPrefs.GetFloat("Volume", 1.0f);
        _qualitySlider.value = PlayerPrefs.GetFloat("Quality", _qualitySlider.value);
        // Called directly so that the label and the listener match the loaded value even if no
        // change event fires.
        OnVolumeSliderChange();
        OnQualitySliderChange();
    }

    public void ToggleFullscreen()//fullscreen button calls this
    {
        if (Screen.fullScreen)
        {
            Debug.Log("FullScreen");
            // Leaving fullscreen always falls back to a fixed 800x600 window.
            Screen.SetResolution(800, 600, false);
        }
        else
        {
            Resolution r = Screen.currentResolution;
            Screen.SetResolution(r.width, r.height, true, r.refreshRate);
        }
    }

    public void OnVolumeSliderChange()
    {
        // Zero shows "Off"; 0.5 shows "50".
        _volumeSliderLabel.text = _volumeSlider.value > 0
            ? Mathf.RoundToInt(_volumeSlider.value * 100f).ToString()
            : "Off";

        AudioListener.volume = _volumeSlider.value;
        // Save the value in the PlayerPefs
        PlayerPrefs.SetFloat("Volume", _volumeSlider.value);
    }

    public void OnQualitySliderChange()
    {
        // Maps 0..1 onto step indices. With 6 steps, 0.4 gives round(0.4*5)=2, shown as "3" and
        // applied as quality level 2.
        int i = Mathf.RoundToInt(_qualitySlider.value * (_qualitySlider.numberOfSteps - 1));
        _qualitySliderLabel.text = (i + 1).ToString();
        QualitySettings.SetQualityLevel(i);
        // Stores the raw slider position, not the level index.
        PlayerPrefs.SetFloat("Quality", _qualitySlider.value);
    }

    public void Back()
    {
        GuiManager.I.GoBack();
    }
}
