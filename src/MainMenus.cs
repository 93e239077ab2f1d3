/*
 * Runs the menu scene as a chain of panels (main, mode selection, level selection and hero
 * selection), switching between them with paired SetActive calls and stepping back one panel at a
 * time on Escape or the exit button. Choices are written to static GameContants fields (episode,
 * unlocked level, level, free-ride flag and vehicle) before SelectHero loads the Loading scene.
 * PlayerPrefs holds the coins, the rate-us flag, the free-ride count and each episode's unlocked
 * level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ChartboostSDK;
using GoogleMobileAds.Api;

public class MainMenus : MonoBehaviour
{
    public GameObject mainMenu, modeSelectionMenu, levelSelectionMenu, heroSelectionMenu, rateUsBtn, episodeLock;
    public Transform levels;
    public bool isLevelSelectionExist;



    private void Start()
    {
        // Time.timeScale is global and survives scene loads, so it is reset here to normal speed.
        Time.timeScale = 1;
        mainMenu.SetActive(true);

        // isPrefInitialized is static, so this branch runs only on the first menu visit of an app
        // session; it loads the saved coins, using Default_Coins_In_Hand when none are stored.
        if (!GameContants.isPrefInitialized)
        {
            GameContants.isPrefInitialized = true;
            GameContants.coinsInHand = PlayerPrefs.GetInt(string.Empty + GameContants.PlayPrefNames.COINS_IN_HAND,GameContants.Default_Coins_In_Hand);
            PlayerPrefs.Save();
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(false);
        }
        else if (GameContants.isLevelSelectionMenu)
        {
            // The flag is consumed so that the next menu visit does not jump here again. Without
            // level selection, episode 0 (free ride) goes straight on to hero selection.
            GameContants.isLevelSelectionMenu = false;
            if (isLevelSelectionExist)
            {
                ModeSelection(GameContants.currentEpisode);
                transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                ModeSelection(0);
                transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        else
        {
            // An ordinary return to the menu shows a Chartboost interstitial before the main
            // panel.
            AdsManager.Instance.showChartBoostInterstitial();
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(false);
        }
        SoundManager.Instance.PlayMusic(0);

        // RateUs stores 1 under "RateUS", so once the store link has been opened the button stays
        // hidden in later sessions.
        if (PlayerPrefs.GetInt("RateUS", 0) == 1)
        {
            rateUsBtn.SetActive(false);
        }
        else
        {
            rateUsBtn.SetActive(true);
        }

        // Two free rides unlock the episode. For example, a count of 1 makes the label read
        // "Unlocked After 1 Free Rides". The label must be a Text on child 1 of episodeLock.
        if (PlayerPrefs.GetInt("FreeRideCounter", 0) >= 2)
        {
            episodeLock.SetActive(false);
        }
        else
        {
            episodeLock.transform.GetChild(1).GetComponent<Text>().text = "Unlocked After " + (2 - PlayerPrefs.GetInt("FreeRideCounter", 0)) + " Free Rides";
        }
    }

    private void Update()
    {
        // On Android the back button arrives as KeyCode.Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BackKeyPressed();
        }
    }

    public void PlayGame()
    {
        // Without level selection, the mode panel is skipped and the game goes straight into free
        // ride.
        if (isLevelSelectionExist)
        {
            SoundManager.Instance.PlaySound(SoundManager.SoundID.ButtonClickEffect);
            modeSelectionMenu.SetActive(true);
        }
        else
        {
            ModeSelection(0);
        }
        mainMenu.SetActive(false);
    }

    public void ModeSelection(int selectedEpisode)
    {
        SoundManager.Instance.PlaySound(SoundManager.SoundID.ButtonClickEffect);
        GameContants.currentEpisode = selectedEpisode;
        // The key joins the episode and UNLOCK_LEVEL's text. For example, episode 2 gives "2:"
        // followed by that text. The default of 0 leaves only the first level open.
        GameContants.UnlockedLevel = PlayerPrefs.GetInt(GameContants.currentEpisode + ":" + GameContants.PlayPrefNames.UNLOCK_LEVEL, 0);

        // Episode 0 is free ride: it picks a random level and skips level selection.
        if (selectedEpisode == 0)
        {
            // Range(0, 10000) gives 0..9999, and % Total_Levels turns that into 0..6.
            GameContants.currentLevel = UnityEngine.Random.Range(0, 10000) % GameContants.Total_Levels;
            GameContants.isFreeRideModeEnabled = true;
            heroSelectionMenu.SetActive(true);
            modeSelectionMenu.SetActive(false);
        }
        else
        {
            GameContants.isFreeRideModeEnabled = false;
            Debug.Log("UN-Lvl:" + GameContants.UnlockedLevel);
       
            // Level buttons must be ordered by level index. Child 1 of each button is hidden up to
            // UnlockedLevel and shown beyond it. For example, UnlockedLevel 2 hides it on the
            // first three buttons.
            for (int i = 0; i < levels.childCount; ++i)
            {
                if (i <= GameContants.UnlockedLevel)
                    levels.GetChild(i).GetChild(1).gameObject.SetActive(false);
                else
                    levels.GetChild(i).GetChild(1).gameObject.SetActive(true);
            }
            levelSelectionMenu.SetActive(true);
            modeSelectionMenu.SetActive(false);


        }
    }

    public void PlayLevel(int selectLevel)
    {
        SoundManager.Instance.PlaySound(SoundManager.SoundID.ButtonClickEffect);
        // Clicks on levels above UnlockedLevel only play the click sound. An accepted level clears
        // the fail counter and the crash flag so the run starts fresh.
        if (selectLevel <= GameContants.UnlockedLevel)
        {
            GameContants.levelFailCounter = 0;
            GameContants.currentLevel = selectLevel;
            GameContants.isVehicleCrashed = false;
            heroSelectionMenu.SetActive(true);
            levelSelectionMenu.SetActive(false);
        }

    }

    public void SelectHero(int selectHero)
    {
        SoundManager.Instance.PlaySound(SoundManager.SoundID.ButtonClickEffect);
        GameContants.currentVehicle = selectHero;
        // Gameplay is not loaded directly: currentScene records GamePlay2, and the Loading scene
        // is opened instead.
        GameContants.currentScene = (int)GameContants.SceneNames.GamePlay2;
        SceneManager.LoadScene((int)GameContants.SceneNames.Loading);
    }

    public void MoreGames()
    {
        SoundManager.Instance.PlaySound(SoundManager.SoundID.ButtonClickEffect);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Game+Studio");
    }

    public void RateUs()
    {
        SoundManager.Instance.PlaySound(SoundManager.SoundID.ButtonClickEffect);
        Application.OpenURL("market://details?id=com.renrotix.extremecar.extremeracing.toycars.ExtremeToyCarRacing.NextLevel");
        rateUsBtn.SetActive(false);
        PlayerPrefs.SetInt("RateUS", 1);
        PlayerPrefs.Save();
    }

    public void ExistGame()
    {
        SoundManager.Instance.PlaySound(SoundManager.SoundID.ButtonClickEffect);
        BackKeyPressed();
    }

    public void PrivacyPolicy()
    {
        SoundManager.Instance.PlaySound(SoundManager.SoundID.ButtonClickEffect);
        Application.OpenURL("http://zenrotix.webs.com/privacy-policy");
    }

    /// <summary>
    /// Panels are checked in the order main, mode, level, hero, and the first active one decides
    /// the step. Back from the main panel quits.
    /// </summary>
    public void BackKeyPressed()
    {
        SoundManager.Instance.PlaySound(SoundManager.SoundID.ButtonClickEffect);
        if (mainMenu.activeSelf)
        {
            Application.Quit();
        }
        else if (modeSelectionMenu.activeSelf)
        {
            // Returning from mode selection to the main panel shows a Chartboost interstitial.
            AdsManager.Instance.showChartBoostInterstitial();
            mainMenu.SetActive(true);
            modeSelectionMenu.SetActive(false);
        }
        else if (levelSelectionMenu.activeSelf)
        {
            modeSelectionMenu.SetActive(true);
            levelSelectionMenu.SetActive(false);
        }
        else if (heroSelectionMenu.activeSelf)
        {
            // Free ride reached hero selection from the mode panel, or from the main panel when
            // level selection is absent; other episodes came from level selection.
            if (GameContants.currentEpisode == 0)
            {
                if (isLevelSelectionExist)
                {
                    modeSelectionMenu.SetActive(true);
                    heroSelectionMenu.SetActive(false);
                }
                else
                {
                    mainMenu.SetActive(true);
                    heroSelectionMenu.SetActive(false);
                }
            }
            else
            {
                levelSelectionMenu.SetActive(true);
                heroSelectionMenu.SetActive(false);
            }
        }
    }

 


}
