using UnityEngine;

public class P_HUD : GuiALRORIO<P_HUD>
{
    // Reference to the UISlider
    public UISlider _healthBar; 
    
    public GameObject ReverseParkingGameObject;

    // Visual object to simulate the steering wheel.
    public TouchWheel steeringWheel;

    public GameObject soundOnButton;      // The button with the sound on.
    public GameObject soundOffButton;     // The button with the sound off.

    public UILabel HudScoreLabel;

    public UILabel PickedUpPatientLabel;
    /// <summary>
    /// updates the heath bar in GUI.
    /// called when player looses health .
    /// </summary>
    public void UpdateHealthBar()
    {
        // Divides by 100 to fit the slider's 0..1 range, so a health of 75 fills the bar to 0.75.
        _healthBar.value = Player_Health.I.MPlayerHealth / 100f;
    }

    public void ToggleMute()// Script to togle the mute for mobile
    {
        // The visible button is the only record of the mute state, so the two buttons must start
        // in opposite states.
        if (soundOnButton.activeSelf)
        {
            soundOnButton.SetActive(false);
            soundOffButton.SetActive(true);
            // Muting leaves the saved "Volume" untouched so that unmuting can restore it.
            AudioListener.volume = 0;
        }
        else
        {
            soundOffButton.SetActive(false);
            soundOnButton.SetActive(true);

            // Set the volume to what it was before it was muted
            AudioListener.volume = PlayerPrefs.GetFloat("Volume", 1.0f);
        }
    }
}
