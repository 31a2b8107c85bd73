/*
 * Tests the example game by building its scene through Program.Build, which takes a page URL for
 * host checks, and then feeding Program.Run text commands: wait, key, mouse, click, move and
 * slide. Results are read back from objects looked up by name in Engine.objects. xUnit makes a new
 * GameTests instance for each test, so the constructor rebuilds the scene with an empty URL before
 * every test. Tests that need another host rebuild the scene themselves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the scene the example builds and drives it with the example's commands.
public class GameTests
{
    public GameTests() => Program.Build("");

    /// <summary>
    /// Lines run one at a time, in order, so later commands see the effects of earlier ones.
    /// </summary>
    static void Run(params string[] lines) => lines.ToList().ForEach(Program.Run);

    /// <summary>
    /// First throws when no object has the name, so an object that has been destroyed must be
    /// checked through Engine.objects instead.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.First(o => o.name == name);

    static bool Active(string name) => Find(name).activeSelf;

    static string Text(string name) => Find(name).GetComponent<UILabel>().text;

    [Fact]
    public void AmbulanceLightSwapsSidesEveryHalfSecond()
    {
        // A wait of 0.6 seconds crosses one half-second boundary, so the light has swapped once to
        // x = -1. After 1.1 seconds it has swapped twice and is back at 1.
        Run("wait 0.6");
        Assert.Equal(-1f, Find("AmbulanceLight").transform.localPosition.x);
        Run("wait 0.5");
        Assert.Equal(1f, Find("AmbulanceLight").transform.localPosition.x);
    }

    [Fact]
    public void CKeyCyclesTheCamerasAndWraps()
    {
        Camera[] cameras = Find("Cameras").GetComponent<CurrentCamera>().cameras;
        Run("key C");
        Assert.Equal(new[] { false, true, false }, cameras.Select(c => c.enabled));
        // Three cameras are cycled, so two more presses, three in all, bring the first camera
        // back.
        Run("key C", "key C");
        Assert.Equal(new[] { true, false, false }, cameras.Select(c => c.enabled));
    }

    [Fact]
    public void RightMouseSwitchesCamerasAndWraps()
    {
        // Mouse button 1 is used here. This test checks whether the camera objects are active, not
        // whether the Camera components are enabled.
        Run("mouse 1 0 0");
        Assert.False(Active("MainCamera"));
        Assert.True(Active("Camera2"));
        Run("mouse 1 0 0", "mouse 1 0 0");
        Assert.True(Active("MainCamera"));
        Assert.False(Active("Camera3"));
    }

    [Fact]
    public void RotorTurns750DegreesASecond()
    {
        // 750 degrees in one second is 720 + 30, so the rotor faces 30 degrees from its start. sin
        // 30° = 0.5 is checked to three decimal places.
        Run("wait 1");
        Assert.Equal(0.5f, Find("Rotor").transform.forward.x, 3);
    }

    [Fact]
    public void ButtonsOpenTheirLinksOrLoadTheLevel()
    {
        foreach (var (button, link) in new[] { ("P_MainMenu AppleAppStore", "iosStoreLink"), ("P_MainMenu MoreGames", "androidStoreLink"), ("P_ScoreScreen FaceBook", "FaceBookURL"), ("P_MainMenu GooglePlayStore", "androidStoreLink"), ("P_ScoreScreen Bratalin", "LogoURL") })
        {
            Run("click " + button);
            Assert.Equal("https://example.com/" + link, Application.absoluteURL);
        }
        Run("click P_ScoreScreen Restart");
        Assert.Equal(1, Application.loadedLevel);
        // The leaderboard shows the high score, so the 300 just added appears there.
        Run("click ScoreSystem AddScore 300", "click P_MainMenu LeaderBoards");
        Assert.Equal("300", Text("HighScore"));
    }

    [Fact]
    public void EachHostSuppressesItsLinks()
    {
        // On this host, the logo and preloader clicks leave the page URL unchanged and hide
        // MenuLogo, while the loading-screen link still opens.
        Program.Build("https://www.flashgamelicense.com/view/1");
        Run("click LinkManager ClickedLogo", "click LinkManager Preloader");
        Assert.False(Active("MenuLogo"));
        Assert.Equal("https://www.flashgamelicense.com/view/1", Application.absoluteURL);
        Run("click LinkManager ClickedLoadingScreen");
        Assert.Equal("https://example.com/LoadingScreenURL", Application.absoluteURL);

        // On the second host, the three links are suppressed and the logo stays visible, but Y8
        // still opens.
        Program.Build("http://bratalin.com/game");
        Run("click LinkManager ClickedMoreGames", "click LinkManager ClickedLoadingScreen", "click LinkManager ClickedTwitter");
        Assert.Equal("http://bratalin.com/game", Application.absoluteURL);
        Assert.True(Active("MenuLogo"));
        Run("click LinkManager Y8");
        Assert.Equal("https://example.com/Y8URL", Application.absoluteURL);
    }

    [Fact]
    public void ArrowPointsAtTheTargetSpotOnceThePatientIsCollected()
    {
        // The 5.2-second wait passes the five seconds needed to collect the patient. The arrow
        // must then point within 1 degree of the target spot.
        Run("click ScoreSystem AddScore 500", "move Ambulance 10 1 0", "wait 5.2");
        Transform arrow = Find("Arrow").transform;
        Assert.True(Vector3.Angle(arrow.forward, Find("TargetSpot[S]").transform.position - arrow.position) < 1f);
    }

    [Fact]
    public void PatientsBarStartsFullAndDrainsAPointASecond()
    {
        // One second at 0.01 a second drains the full bar from 1 to 0.99.
        Run("wait 1");
        Assert.Equal(0.99f, Find("PatientHealthBar").GetComponent<UISlider>().value, 3);
    }

    [Fact]
    public void PatientIsCollectedAfterFiveSecondsInside()
    {
        // Driving out to z = -20 resets the timer: after 4 + 4 seconds inside, the patient is
        // still there. Another 1.2 seconds makes 5.2 seconds in one stay, so the patient is
        // removed and PatientsInLevel drops to 1.
        Run("move Ambulance 10 1 0", "wait 4", "move Ambulance 10 1 -20", "move Ambulance 10 1 0", "wait 4");
        Assert.True(Active("Patient"));
        Run("wait 1.2");
        Assert.DoesNotContain(Engine.objects, o => o.name == "Patient");
        Assert.Equal(1, PatientLauncher.I.PatientsInLevel);
    }

    [Fact]
    public void MineExplodesUnderTheAmbulanceButNotOnTheFloor()
    {
        // After 0.1 seconds the mine rests at z = -10 without having gone off on the floor.
        Run("wait 0.1");
        Assert.Equal(-10f, Find("Mine").transform.position.z);
        Run("move Ambulance 0 1 -10");
        // The mine is parked far away, and the explosion is spawned at the mine's spot, raised to
        // y = 0.2.
        Assert.Equal(new Vector3(1000, 1000, 1000), Find("Mine").transform.position);
        Assert.Equal(new Vector3(0, 0.2f, -10), Find("Explosion(Clone)").transform.position);
    }

    [Fact]
    public void HudShowsHealthAndMuteRestoresTheSavedVolume()
    {
        // Health 75 gives a bar of 0.75. Muting sets the volume to 0, and unmuting restores the
        // 0.4 saved under "Volume".
        Player_Health.I.MPlayerHealth = 75;
        PlayerPrefs.SetFloat("Volume", 0.4f);
        Run("click P_HUD UpdateHealthBar", "click P_HUD ToggleMute");
        Assert.Equal(0.75f, Find("PlayerHealthBar").GetComponent<UISlider>().value);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Active("SoundOff"));
        Run("click P_HUD ToggleMute");
        Assert.Equal(0.4f, AudioListener.volume);
        Assert.True(Active("SoundOn"));
    }

    [Theory]
    [InlineData("Options", "P_Options", "P_Options")]
    [InlineData("Tutorial", "P_Tutorial", "P_MainMenu")]
    [InlineData("ShowHighscoreTable", "P_HighscoreTable", "P_MainMenu")]
    public void BackReturnsToTheMainMenu(string button, string panel, string back)
    {
        // The 0.4-second waits let the panel switch finish. The third argument names the object
        // whose Back button is clicked.
        Run("click P_MainMenu " + button, "wait 0.4");
        Assert.False(Active("P_MainMenu"));
        Assert.True(Active(panel));
        Run("click " + back + " Back", "wait 0.4");
        Assert.True(Active("P_MainMenu"));
        Assert.False(Active(panel));
    }

    [Fact]
    public void OptionsSetVolumeQualityAndFullscreen()
    {
        PlayerPrefs.SetFloat("Volume", 0.3f);
        Run("click P_MainMenu Options");
        // The saved 0.3 is shown as the percentage 30.
        Assert.Equal("30", Text("VolumeValue"));
        Run("slide VolumeSlider 0.5", "slide QualitySlider 0.4");
        Assert.Equal(0.5f, AudioListener.volume);
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Volume"));
        // A quality slider value of 0.4 selects level 2, which the label shows one higher, as 3.
        Assert.Equal("3", Text("QualityValue"));
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Run("slide VolumeSlider 0");
        Assert.Equal("Off", Text("VolumeValue"));

        // Leaving full screen gives a width of 800, and returning gives 1920.
        Screen.fullScreen = true;
        Run("click P_Options ToggleFullscreen");
        Assert.Equal((800, false), (Screen.width, Screen.fullScreen));
        Run("click P_Options ToggleFullscreen");
        Assert.Equal((1920, true), (Screen.width, Screen.fullScreen));
    }

    [Fact]
    public void ScoreScreenCountsUpShowsStarsAndContinues()
    {
        // UpdateGUI 2 lights two of the three stars. The score label counts up from a zero-padded
        // "020" and reaches the full 1000 within eight seconds.
        Run("click ScoreSystem AddScore 1000", "click P_ScoreScreen FadePanelIn 0.3", "click P_ScoreScreen UpdateGUI 2");
        Assert.Equal("020", Text("Score"));
        Assert.Equal(new[] { "Star copy", "Star copy", "StarGreyed" }, new[] { "Star1", "Star2", "Star3" }.Select(s => Find(s).GetComponent<UISprite>().spriteName));
        Run("wait 8");
        Assert.Equal("1000", Text("Score"));
        // After 1.5 seconds the loading screen shows but level 0 is still loaded. After 0.6
        // seconds more, level 1 is loaded.
        Run("click P_ScoreScreen Continue", "wait 1.5");
        Assert.True(Active("P_LoadingScreen"));
        Assert.Equal(0, Application.loadedLevel);
        Run("wait 0.6");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void YouLostScreenShowsLevelsOrReplays()
    {
        Run("click P_YouLostScreen LoadLevels", "wait 0.4");
        Assert.True(Active("P_Levels"));
        Assert.False(Active("P_MainMenu"));
        Run("click P_YouLostScreen Replay");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void PoliceLightsBlinkAndControlTogglesTheSiren()
    {
        // At 0.02 seconds the left flash is off. At 0.22 seconds it is on while the right flash is
        // off, so the two alternate.
        Run("wait 0.02");
        Assert.False(Find("FlashLeft").light.enabled);
        Run("wait 0.2");
        Assert.True(Find("FlashLeft").light.enabled);
        Assert.False(Find("FlashRight").light.enabled);
        AudioSource siren = Find("Ambulance").GetComponent<AudioSource>();
        // Left Control starts the siren, and Right Control stops it and also deactivates the
        // flashes.
        Run("key LeftControl");
        Assert.True(siren.isPlaying);
        Run("key RightControl");
        Assert.False(siren.isPlaying);
        Assert.False(Active("FlashLeft"));
    }

    [Fact]
    public void PowerUpBeepsAtStartAndWhenDrivenInto()
    {
        Run("wait 0.02");
        AudioSource beep = Find("PowerUp").GetComponent<AudioSource>();
        Assert.True(beep.isPlaying);
        // The beep is stopped by hand so that the assertion after the move proves that driving
        // into the power-up plays it again.
        beep.Stop();
        Run("move Ambulance -10 1 0");
        Assert.True(beep.isPlaying);
        // The renderer is checked right after enabled is set, so disabling the component must
        // switch the renderer off itself, with no step in between.
        Find("PowerUp").GetComponent<PowerUpCollider>().enabled = false;
        Assert.False(Find("PowerUp").GetComponent<Renderer>().enabled);
    }

    [Fact]
    public void TankAimsAtThePointerThenFiresOnTheCar()
    {
        Tank tank = Find("Tank").GetComponent<Tank>();
        // A left click at (550, 417) fires at once, so canFire is false until the three-second
        // wait ends. By then the shot has set the car on fire and scored 500.
        Run("mouse 0 550 417");
        Assert.False(tank.canFire);
        Run("wait 3");
        Assert.True(tank.canFire);
        Assert.True(Active("Car1Flames"));
        Assert.Equal(500, ScoreSystem.I.roundScore);
        Vector3 aim = Find("Turret").transform.forward;
        Run("mouse 2 400 599", "wait 2");   // above the horizon: the ray misses
        Assert.Equal(aim, Find("Turret").transform.forward);
    }

    [Fact]
    public void TargetSpotHidesUntilACarIsHit()
    {
        // After 1.1 seconds the spot is hidden. Moving the explosion onto the car at (20, 1, 20)
        // shows it again.
        Run("wait 1.1");
        Assert.False(Active("TargetSpot[S]"));
        Run("move Explosion 20 1 20");
        Assert.True(Active("TargetSpot[S]"));
    }

    [Fact]
    public void CarScoresOnceUntilReset()
    {
        // Leaving and re-entering the car scores only once. After Reset clears the flames, a
        // second hit adds another 500, for 1000.
        Run("move Explosion 20 1 20", "move Explosion 0 -1000 0", "move Explosion 20 1 20");
        Assert.True(Active("Car1Flames"));
        Assert.Equal(500, ScoreSystem.I.roundScore);
        Run("click Car1 Reset");
        Assert.False(Active("Car1Flames"));
        Run("move Explosion 0 -1000 0", "move Explosion 20 1 20");
        Assert.Equal(1000, ScoreSystem.I.roundScore);
    }
}
