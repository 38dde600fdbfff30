/*
 * Runs the main menu. It caches Chartboost interstitials on Awake and shows one on Start, shows
 * the privacy dialog once using the flag "g", initializes Unity Ads, and decides whether to show
 * the rate prompt. musicVolume is static and shared: the slider sets it, Update pushes it to the
 * "MainmenuSound" AudioSource every frame, and level selection reads it when it starts. The
 * remaining methods are button handlers that toggle panels, load scenes, open store pages or quit.
 */
using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class MainMenuScript : MonoBehaviour
{
    //Variables 
    public GameObject ExitDialouge;
    public GameObject RateDialouge;
    public GameObject GarageDialouge;
    public GameObject MainmenuButtons;
    public GameObject SettiingBox;
    public Slider SliderMusic;
    /// <summary>
    /// Awake runs before Start, so the MainMenu interstitial is cached before Start asks to show
    /// it.
    /// </summary>
    private void Awake()
    {
        Chartboost.cacheInterstitial(CBLocation.MainMenu);
        Chartboost.cacheInterstitial(CBLocation.Pause);

    }
    static public string Purchase_Id = "unlockall";
    public static float musicVolume;
    public GameObject privacyDial;

    //Privacy Link
    public void privacyLink()
    {
        Application.OpenURL("https://privacy.example/privacy-policy.html");

    }

    void Start()
    {
        Chartboost.showInterstitial(CBLocation.MainMenu);

        if (PlayerPrefs.GetInt("g") == 0)
        {
            PlayerPrefs.SetInt("g", 1);
            privacyDial.SetActive(true);
        }
        musicVolume = SliderMusic.value;
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);

       
            int alreadyrt = PlayerPrefs.GetInt("AlreadyRated",0);
            int ctr = PlayerPrefs.GetInt("RateCont",0);
        // RateCont counts menu visits and is incremented after this check. Visit one (ctr 0) hides
        // the prompt, visit two (ctr 1) shows it, and so on for every even-numbered visit until
        // LikeClicked sets AlreadyRated.
        if (ctr%2 == 1 && alreadyrt == 0)
            {
                RateDialouge.SetActive(true);
            }
            else
            {
                RateDialouge.SetActive(false);
            }
            ctr++;
            PlayerPrefs.SetInt("RateCont", ctr);
        

    }
    /// <summary>
    /// ind indexes the project's quality levels.
    /// </summary>
    public void SetQuality(int ind)
    {
        QualitySettings.SetQualityLevel(ind);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ShowExitdialouge();
        }
        // Reapplying the volume every frame makes slider changes audible at once.
        GameObject.Find("MainmenuSound").GetComponent<AudioSource>().volume = musicVolume;

    }
    public void ChangeMusic()
    {
        musicVolume = SliderMusic.value;
    }
    public void OpenSettingBox()
    {
        SettiingBox.SetActive(true);
    }
    public void CloseSettingBox()
    {
        SettiingBox.SetActive(false);
    }
    //Button Methods
    public void OpebGarageClicked()
    {

        GarageDialouge.SetActive(true);
        MainmenuButtons.SetActive(false);

    }
    public void CloseGarageClicked()
    {

        GarageDialouge.SetActive(false);
        MainmenuButtons.SetActive(true);

    }

    public void PlayClicked()
    {

        Application.LoadLevel("BusSelection");
    }


    public void ConfirmExit()
    {
        Application.Quit();
    }
    public void CancleExit()
    {
        ExitDialouge.SetActive(false);
    }
    public void ShowExitdialouge()
    {
        ExitDialouge.SetActive(true);
        // The exit dialog opens either way, and an ad plays only if one is loaded.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }

    }
    public void LikeClicked()
    {
        Application.OpenURL("market://details?id=com.games.quanotro.extreme.mountain.car.drive");
        PlayerPrefs.SetInt("AlreadyRated", 1);
        RateDialouge.SetActive(false);
    }
    public void MoreApps()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }
    public void LaterClicked()
    {
        RateDialouge.SetActive(false);
    }
}
