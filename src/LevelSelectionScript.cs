/*
 * Drives the level-selection screen. On start it reads saved progress from PlayerPrefs, gathers
 * fifteen level buttons and their lock images under LocksParent, and enables only the unlocked
 * ones. The mode buttons record the choice in "ModeSelection" and either load free mode or open
 * the levels panel. Picking a level stores it as "C_Level" and loads the shared "Level1" scene.
 * UnlockAllLevels writes full progress and reveals every button, so it relies on Start having
 * filled the arrays first.
 */
using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class LevelSelectionScript : MonoBehaviour
{
    //variables
    public GameObject LevelsPanel;
    int selectedLevel;
    public GameObject LocksParent;
    public GameObject Loading;
    Button[] locks;
    Image[] locks_Img;

    public GameObject UnlockButton;
    public GameObject Unlockdial;
    //Methods
    public void UnlockAllLevels()
    {
        PlayerPrefs.SetInt("UnlockLevel", 1);
        PlayerPrefs.SetInt("T_Levels", 15);
        for (int i = 0; i < 15; i++)
        {
            locks[i].enabled = true;
            // An alpha of 0 hides the lock overlay, and an alpha of 1 in Start shows it.
            locks_Img[i].color = new Color(1.0F, 1.0F, 1.0F, 0.0F);
        }
    }
    public void HideUnlockButtoon()
    {
        UnlockButton.SetActive(false);
        Unlockdial.SetActive(false);
    }
    void Start()
    {

        GameObject.Find("MainmenuSound").GetComponent<AudioSource>().volume = MainMenuScript.musicVolume;
        if (PlayerPrefs.GetInt("dial1") == 0)
        {
            PlayerPrefs.SetInt("dial1", 1);
        }

        // UnlockLevel stays 0 until UnlockAllLevels runs, so the unlock offer shows only before
        // that.
        if (PlayerPrefs.GetInt("UnlockLevel") == 0)
        {
            UnlockButton.SetActive(true);
            Unlockdial.SetActive(true);
        }
        else
        {
            UnlockButton.SetActive(false);
            Unlockdial.SetActive(false);
        }
        Time.timeScale = 1;
        locks = new Button[15];
        locks_Img = new Image[15];
        // T_Levels counts the unlocked levels and defaults to 1. For example, 3 enables buttons 0
        // to 2 and presets C_Level to 3, the latest unlocked level.
        int T_CurntlyUnlocked = PlayerPrefs.GetInt("T_Levels", 1);
        print(T_CurntlyUnlocked);
        selectedLevel = T_CurntlyUnlocked - 1;
        PlayerPrefs.SetInt("C_Level", selectedLevel + 1);
        for (int i = 0; i < 15; i++)
        {
            // Expects at least 15 children in level order, each with a Button and a first child
            // holding the lock Image.
            locks[i] = LocksParent.transform.GetChild(i).gameObject.GetComponent<Button>();
            locks_Img[i] = LocksParent.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<Image>();
        }
        // Every button is locked first, and the loop below reopens the unlocked ones.
        for (int i = 0; i < 15; i++)
        {
            locks[i].enabled = false;
            locks_Img[i].color = new Color(1.0F, 1.0F, 1.0F, 1.0F);
        }
        for (int i = 0; i < T_CurntlyUnlocked; i++)
        {
            locks[i].enabled = true;
            locks_Img[i].color = new Color(1.0F, 1.0F, 1.0F, 0.0F);
        }
    }
    public void BackClicked()
    {
        Application.LoadLevel("BusSelection");
    }

    public void FreeModeClicked()
    {
        Application.LoadLevel("FreeMode");
        PlayerPrefs.SetInt("ModeSelection", 1);
        Loading.SetActive(true);

    }
    public void ChallengeModeClicked()
    {

        LevelsPanel.SetActive(true);
        PlayerPrefs.SetInt("ModeSelection", 0);

    }
    /// <summary>
    /// The button passes a zero-based index, which is stored one-based. For example, 0 becomes
    /// C_Level 1, which LevelsHandlerScript maps back to child 0.
    /// </summary>
    public void SelectLevel(int level)
    {
        PlayerPrefs.SetInt("C_Level", level + 1);
        Loading.SetActive(true);

        Application.LoadLevel("Level1");



    }
}
