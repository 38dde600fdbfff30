/*
 * Drives the game through Game.Start and Game.Command, then checks the printed screen, which
 * objects GameObject.Find sees, and PlayerPrefs. Run captures one command's output, while Picker
 * and StartLevel reach the level picker and a started level through real button calls. PlayerPrefs
 * and Time.timeScale outlast each test, so some tests set what they rely on first.
 */
using System;
using System.IO;
using System.Numerics;
using UnityEngine;
using Xunit;

// One class, so that the tests run one at a time: they share the engine's scene and the PlayerPrefs.
public class GameTests
{
    // Runs a command as the start does and gives what it printed.
    static string Run(string command)
    {
        StringWriter printed = new StringWriter();
        // The next Run replaces this writer, so each result holds one command's frame.
        Console.SetOut(printed);
        Game.Command(command);
        return printed.ToString();
    }

    /// <summary>
    /// Find sees only objects active in the hierarchy, so a child of a hidden panel counts as not
    /// shown.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;

    static void Picker()
    {
        Game.Start();
        Run("MainMenuScript.PlayClicked");
    }

    static void StartLevel(int button)
    {
        Picker();
        // Buttons count from zero: StartingALevel shows index 2 giving C_Level 3, so
        // StartLevel(13) opens Level14. The frame Run adds carries out the load.
        Run("LevelSelectionScript.SelectLevel " + button);
    }

    [Fact]
    public void MainMenuLaunch()
    {
        PlayerPrefs.SetInt("g", 0);
        PlayerPrefs.SetInt("RateCont", 0);
        PlayerPrefs.SetInt("AlreadyRated", 0);
        Game.Start();
        Assert.True(Shown("privacyDial") && !Shown("RateDialouge"));
        Game.Start();
        Assert.True(!Shown("privacyDial") && Shown("RateDialouge"));
        Assert.DoesNotContain("RateDialouge", Run("MainMenuScript.LaterClicked"));
        Assert.Contains("Opened market://", Run("MainMenuScript.LikeClicked"));
        Game.Start();
        Game.Start();
        Assert.False(Shown("RateDialouge"));
    }

    [Fact]
    public void Exit()
    {
        Game.Start();
        // The Escape line makes GetKeyDown true for this frame; the test expects the ad line and
        // the exit dialog.
        Assert.Contains("Unity Ads", Run("Escape"));
        Assert.True(Shown("ExitDialouge"));
        Run("MainMenuScript.CancleExit");
        Assert.False(Shown("ExitDialouge"));
        Assert.Contains("Quit", Run("MainMenuScript.ConfirmExit"));
    }

    [Fact]
    public void Music()
    {
        Game.Start();
        Assert.Contains("MainmenuSound volume 0.25", Run("slider 0.25"));
        // The volume set by the slider carries over to the next scene's own MainmenuSound, which
        // is built at volume 1.
        Assert.Contains("MainmenuSound volume 0.25", Run("MainMenuScript.PlayClicked"));
    }

    [Fact]
    public void MenuButtons()
    {
        Game.Start();
        Assert.Contains("SettiingBox", Run("MainMenuScript.OpenSettingBox"));
        Assert.DoesNotContain("SettiingBox", Run("MainMenuScript.CloseSettingBox"));
        Run("MainMenuScript.OpebGarageClicked");
        Assert.True(Shown("GarageDialouge") && !Shown("MainmenuButtons"));
        Run("MainMenuScript.CloseGarageClicked");
        Assert.True(!Shown("GarageDialouge") && Shown("MainmenuButtons"));
        Assert.Contains("quality 2", Run("MainMenuScript.SetQuality 2"));
        Assert.Contains("Opened https://privacy", Run("MainMenuScript.privacyLink"));
        Assert.Contains("Opened https://play", Run("MainMenuScript.MoreApps"));
        Assert.Contains("== BusSelection", Run("MainMenuScript.PlayClicked"));
    }

    // The level buttons on screen: the first ones open with their locks clear, the rest locked.
    static void AssertOpen(int open)
    {
        // \s+ spans each newline and indent. With open = 4 the text must show four buttons with
        // clear locks, then eleven locked ones; ChallengeModeClicked shows the hidden LevelsPanel
        // so they print at all.
        Assert.Matches("(Level\\d+\\s+Lock alpha 0\\s+){" + open + "}(Level\\d+ locked\\s+Lock alpha 1\\s+){" + (15 - open) + "}", Run("LevelSelectionScript.ChallengeModeClicked"));
    }

    [Fact]
    public void LevelPicker()
    {
        PlayerPrefs.SetInt("T_Levels", 4);
        PlayerPrefs.SetInt("UnlockLevel", 0);
        Picker();
        AssertOpen(4);
        Assert.Equal(4, PlayerPrefs.GetInt("C_Level"));
        Assert.True(Shown("UnlockButton") && Shown("Unlockdial"));
        Run("LevelSelectionScript.UnlockAllLevels");
        Run("LevelSelectionScript.BackClicked");
        AssertOpen(15);
        Assert.False(Shown("UnlockButton") || Shown("Unlockdial"));
        PlayerPrefs.SetInt("UnlockLevel", 0);
        Run("LevelSelectionScript.BackClicked");
        Run("LevelSelectionScript.HideUnlockButtoon");
        Assert.False(Shown("UnlockButton") || Shown("Unlockdial"));
    }

    [Fact]
    public void Modes()
    {
        Picker();
        // Called without Run, so no frame has run yet when Loading is checked; the empty command
        // then runs the frame, and (.|\n)+ spans lines down to the PlayerPrefs line.
        GameObject.FindObjectOfType<LevelSelectionScript>().FreeModeClicked();
        Assert.True(Shown("Loading"));
        Assert.Matches("== FreeMode(.|\\n)+ModeSelection=1", Run(""));
        Picker();
        Assert.Contains("ModeSelection=0", Run("LevelSelectionScript.ChallengeModeClicked"));
        Assert.True(Shown("LevelsPanel"));
        Run("LevelSelectionScript.BackClicked");
        Assert.False(Shown("LevelsPanel"));
    }

    [Fact]
    public void StartingALevel()
    {
        Picker();
        GameObject.FindObjectOfType<LevelSelectionScript>().SelectLevel(2);
        Assert.True(Shown("Loading"));
        Assert.Equal(3, PlayerPrefs.GetInt("C_Level"));
        // The empty command runs the frame that builds Level1; LateUpdate in that same frame has
        // already turned the camera.
        string screen = Run("");
        Assert.Matches("Levels\\s+Level3\\s+StartPoint\\s+CarsPositions", screen);
        Assert.Contains("Vehicle at <300, 0, -10>", screen);
        Assert.Contains("respawn at CarPosition3 <300, 0, -10>", screen);
        // The camera at <0, 0, -100> faces that StartPoint at <300, 0, 0>.
        Vector3 forward = Vector3.Transform(Vector3.UnitZ, GameObject.Find("Camera").transform.rotation);
        // From <0, 0, -100> to <300, 0, 0> the direction is <300, 0, 100>; turning Z forward about
        // y gives X/Z = 300/100 = 3, checked to three decimals.
        Assert.Equal(3, forward.X / forward.Z, 3);
    }

    [Fact]
    public void Checkpoints()
    {
        StartLevel(0);
        // Right after the start no checkpoint is shown and the respawn is the level's car
        // position.
        string screen = Run("LevelsHandlerScript.EnableNextPoint");
        Assert.DoesNotContain("Checkpoint", screen);
        Assert.Contains("respawn at CarPosition1", screen);
        Run("checkpoint");
        screen = Run("checkpoint");
        Assert.Matches("StartPoint\\s+Checkpoint1\\s+Checkpoint2\\s+CarsPositions", screen);
        Assert.Contains("Camera looks at Checkpoint2", screen);
        Assert.Contains("respawn at Checkpoint1", screen);
    }

    [Fact]
    public void NextLevel()
    {
        StartLevel(13);
        // timeScale is a static set to 0 here, so a header showing 1 proves the button reset it; a
        // second NextClicked, past Level15, goes to MainMenu.
        Time.timeScale = 0;
        Assert.Matches("timeScale 1(.|\\n)+Levels\\s+Level15\\s", Run("GameCompleteScript.NextClicked"));
        Assert.Contains("== MainMenu", Run("GameCompleteScript.NextClicked"));
    }

    [Theory]
    [InlineData("GameCompleteScript")]
    [InlineData("GameFailedScript")]
    public void RestartAndHome(string panel)
    {
        // Both panels must restart at CarPosition1 even after a checkpoint, and return home with
        // timeScale back at 1.
        StartLevel(0);
        Run("checkpoint");
        Time.timeScale = 0;
        Assert.Matches("timeScale 1(.|\\n)+respawn at CarPosition1", Run(panel + ".RestartClicked"));
        Time.timeScale = 0;
        Assert.Contains("== MainMenu, timeScale 1", Run(panel + ".HomeClicked"));
    }
}
