// The start: it does Unity's part. It builds the four scenes that the scripts load, loads MainMenu,
// then plays typed commands, one frame after each, and prints what the screen holds.
using System;
using System.Linq;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Runs Start, then hands each console line to Command until input ends or Application.Quit
    /// sets isQuitting; quitting is checked first, so no further line is read after it.
    /// </summary>
    public static void Main()
    {
        Start();
        for (string line; !Application.isQuitting && (line = Console.ReadLine()) != null;)
        {
            Command(line);
        }
    }

    public static void Start()
    {
        Application.levels = new (string, Action)[] { ("MainMenu", MainMenu), ("BusSelection", BusSelection), ("Level1", Level1), ("FreeMode", () => { }) };
        // LoadLevel only records the name; the Frame below builds MainMenu, runs its scripts and
        // prints. Tests call Start again to relaunch while PlayerPrefs keep their values.
        Application.LoadLevel("MainMenu");
        Frame();
    }

    // The commands are listed in the README.
    public static void Command(string line)
    {
        // Dots split too, so "LevelSelectionScript.SelectLevel 2" gives type, method and argument.
        string[] words = line.Split(' ', '.');
        Input.was = Input.held;
        // GetKeyDown needs held to differ from was, so two Escape lines in a row make only one
        // press.
        Input.held = line == "Escape" ? KeyCode.Escape : KeyCode.None;
        if (words[0] == "slider")
        {
            MainMenuScript menu = GameObject.FindObjectOfType<MainMenuScript>();
            // "slider 0.25" is split at its dot as well, so the number is read from the line past
            // its first seven characters.
            menu.SliderMusic.value = float.Parse(line.Substring(7));
            menu.ChangeMusic();
        }
        else if (line == "checkpoint")
        {
            LevelsHandlerScript.point++;
            GameObject.FindObjectOfType<LevelsHandlerScript>().EnableNextPoint();
        }
        else if (words.Length > 1)
        {
            // Takes the first component on an active object whose class name matches exactly;
            // First throws if none does. A third word becomes the one int argument. A one-word
            // line, such as an empty one, only runs a frame.
            Component script = GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components).First(c => c.GetType().Name == words[0]);
            script.GetType().GetMethod(words[1]).Invoke(script, words.Length > 2 ? new object[] { int.Parse(words[2]) } : null);
        }
        // One frame per command, so a LoadLevel made by the command takes effect and prints in the
        // same output.
        Frame();
    }

    static void Frame()
    {
        Application.Frame();
        string scene = Application.levels[Application.loadedLevel].name;
        Console.WriteLine($"== {scene}, timeScale {Time.timeScale}, quality {QualitySettings.GetQualityLevel()}");
        foreach (GameObject root in GameObject.scene.Where(o => o.transform.parent == null))
        {
            Print(root.transform, "  ");
        }
        if (scene == "Level1")
        {
            Transform respawn = LevelsHandlerScript.lastCheckPointPosition;
            Console.WriteLine("  respawn at " + respawn.name + " " + respawn.position);
        }
        Console.WriteLine("  PlayerPrefs: " + string.Join(", ", PlayerPrefs.saved.Select(p => p.Key + "=" + p.Value)));
    }

    static void Print(Transform shown, string indent)
    {
        // An inactive object is skipped with all its children, which matches activeInHierarchy.
        if (shown.gameObject.activeSelf)
        {
            // The first matching case gives each component's suffix; a Button adds locked only
            // when disabled.
            Console.WriteLine(indent + shown.name + string.Concat(shown.gameObject.components.Select(c => c switch
            {
                Button button => button.enabled ? "" : " locked",
                Image image => " alpha " + image.color.a,
                AudioSource sound => " volume " + sound.volume,
                Slider slider => " value " + slider.value,
                VehicleManager car => " at " + car.transform.position,
                SmoothLookAt camera => " looks at " + camera.target?.name,
                _ => ""
            })));
            for (int i = 0; i < shown.childCount; i++)
            {
                Print(shown.GetChild(i), indent + "  ");
            }
        }
    }

    /// <summary>
    /// Transform is itself a Component, so a script or a Transform can be the parent; null leaves a
    /// root. The constructor puts the object into the current scene.
    /// </summary>
    static GameObject Make(string name, Component parent = null, bool shown = true, float x = 0, float z = 0)
    {
        GameObject made = new GameObject(name);
        made.SetActive(shown);
        made.transform.position = new Vector3(x, 0, z);
        if (parent != null)
        {
            made.transform.SetParent(parent.transform);
        }
        return made;
    }

    static void MainMenu()
    {
        MainMenuScript menu = Make("MainMenu").AddComponent<MainMenuScript>();
        menu.ExitDialouge = Make("ExitDialouge", menu, false);
        menu.RateDialouge = Make("RateDialouge", menu);
        menu.GarageDialouge = Make("GarageDialouge", menu, false);
        menu.MainmenuButtons = Make("MainmenuButtons", menu);
        menu.SettiingBox = Make("SettiingBox", menu, false);
        menu.privacyDial = Make("privacyDial", menu, false);
        menu.SliderMusic = Make("SliderMusic", menu.SettiingBox.transform).AddComponent<Slider>();
        menu.SliderMusic.value = 1;
        Make("MainmenuSound").AddComponent<AudioSource>();
    }

    static void BusSelection()
    {
        LevelSelectionScript picker = Make("LevelSelection").AddComponent<LevelSelectionScript>();
        picker.LevelsPanel = Make("LevelsPanel", picker, false);
        picker.Loading = Make("Loading", picker, false);
        picker.UnlockButton = Make("UnlockButton", picker);
        picker.Unlockdial = Make("Unlockdial", picker);
        picker.LocksParent = Make("LocksParent", picker.LevelsPanel.transform);
        // Each level button starts enabled, and each Lock Image has the default Color, alpha 0.
        for (int i = 1; i <= 15; i++)
        {
            GameObject button = Make("Level" + i, picker.LocksParent.transform);
            button.AddComponent<Button>();
            Make("Lock", button.transform).AddComponent<Image>();
        }
        Make("MainmenuSound").AddComponent<AudioSource>();
    }

    static void Level1()
    {
        LevelsHandlerScript levels = Make("Levels").AddComponent<LevelsHandlerScript>();
        levels.CarsPositions = Make("CarsPositions");
        // Level i places StartPoint at x = i*100, its hidden checkpoints at z = 50, 100, 150 and
        // its car position at z = -10; Level3 gives <300, 0, 0> and <300, 0, -10>.
        for (int i = 1; i <= 15; i++)
        {
            GameObject level = Make("Level" + i, levels);
            Make("StartPoint", level.transform, true, i * 100);
            for (int j = 1; j <= 3; j++)
            {
                Make("Checkpoint" + j, level.transform, false, i * 100, j * 50);
            }
            Make("CarPosition" + i, levels.CarsPositions.transform, true, i * 100, -10);
        }
        // VehicleManager.Awake sets SelectedCar in the Awake pass, before any Start runs; the
        // camera turns only once a target is set.
        Make("Vehicle").AddComponent<VehicleManager>();
        Make("Camera", null, true, 0, -100).AddComponent<SmoothLookAt>();
        Make("LevelComplete").AddComponent<GameCompleteScript>();
        Make("LevelFailed").AddComponent<GameFailedScript>();
    }
}
