/*
 * Drives the in-level UI and the game state around it. Each show…WithDelay method first sets
 * GameContants.currentGameState to Pause, then a shared coroutine hides the user controls, runs
 * the game at one-fifth speed for the delay, restores full speed and opens the chosen dialog.
 * HideObjectiveDialog returns the game to GamePlay and runs a countdown that ends by enabling the
 * vehicles and switching cameras. Restart, home and next all leave through the Loading scene, with
 * GameContants.currentScene naming the scene to load next.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HUD : MonoBehaviour {

	public enum Dialogs{
        Objective,
        Paused,
        Failed,
        Complete,
        RateUs,
        CounterDialog,
        Continue
	}
    public Dialogs currentDialog;

    public GameObject dialogPanel;
    public GameObject levelCompleteDialog;
    public GameObject levelFailedDialog;
    public GameObject levelPausedDialog;
    public GameObject levelObjectiveDialog;
    public GameObject rateUSDialog;
    public GameObject counterDialog;
    public GameObject continueDialog;

    public Text objectiveTxt;
	public Text rateUsTxt;
	public Text counterTxt;

    /// <summary>
    /// These controls are shown during play and hidden while a dialog is pending.
    /// </summary>
    public GameObject[] userControls;

	public GameObject mPlayer,mMainCamera,mCouterCamera;
    public GameObject nextBtn,skipBtn, timerControls;
    /// <summary>
    /// Every entry needs RCC_CarControllerV3 and a Rigidbody, because Update, the countdown and
    /// ChainController all walk this list.
    /// </summary>
    public GameObject[] vehicleControllers;

    void Awake()
    {
        // Time.timeScale survives scene loads, so any slowed value left by an earlier dialog is
        // cleared here.
        Time.timeScale = 1;
        HideAndShowUserControls(true);
    }

	void Start(){
        Time.timeScale = 1;
		SoundManager.Instance.PlayMusic (SoundManager.SoundID.CarRaceBgMusic);
        showLevelObjectiveDialogWithDelay(0.25f);
        nextBtn.SetActive(true);
        skipBtn.SetActive(false);
    }

	void Update(){
        // The flag is cleared as soon as it is seen, so each crash stops the vehicles and requests
        // the fail dialog once; outside GamePlay the flag stays set until play resumes.
        if (GameContants.isVehicleCrashed && GameContants.currentGameState == (int)GameContants.GameStates.GamePlay)
        {
            GameContants.isVehicleCrashed = false;
            foreach (GameObject _v in vehicleControllers)
            {
                if (_v.GetComponent<RCC_AICarController>() != null)
                {
                    _v.GetComponent<RCC_AICarController>().enabled = false;
                }
                _v.GetComponent<RCC_CarControllerV3>().canControl = false;
            }
            showLevelFailedDialogWithDelay(2);
        }
	}


	void HideAndShowUserControls(bool isState)
    {
        foreach (GameObject _g in userControls)
        {
            _g.SetActive(isState);
        }
    }

	public void showLevelObjectiveDialogWithDelay(float delay){
		GameContants.currentGameState = (int)GameContants.GameStates.Pause;
		StartCoroutine (showDialogWithDelay (delay, Dialogs.Objective));
	}

	public void showLevelPausedDialogWithDelay(float delay){
        AdsManager.Instance.showInterstitialAdsInCounter();
        SoundManager.Instance.PlaySound(SoundManager.SoundID.ButtonClickEffect);
        GameContants.currentGameState = (int)GameContants.GameStates.Pause;
		StartCoroutine (showDialogWithDelay (delay, Dialogs.Paused));
	}

	public void showLevelFailedDialogWithDelay(float delay){
        AdsManager.Instance.showInterstitialAdsInCounter();
        GameContants.currentGameState = (int)GameContants.GameStates.Pause;
		StartCoroutine (showDialogWithDelay (delay, Dialogs.Failed));
	}

    public void showLevelCompleteDialogWithDelay(float delay){
        AdsManager.Instance.showInterstitialAdsInCounter();
        GameContants.currentGameState = (int)GameContants.GameStates.Pause;
		StartCoroutine (showDialogWithDelay (delay,Dialogs.Complete));
	}

    public void showLevelRateUsDialogWithDelay(float delay)
    {
        GameContants.currentGameState = (int)GameContants.GameStates.Pause;
        StartCoroutine(showDialogWithDelay(delay, Dialogs.RateUs));
    }

    public void showLevelContinueDialogWithDelay(float delay)
    {
        GameContants.currentGameState = (int)GameContants.GameStates.Pause;
        StartCoroutine(showDialogWithDelay(delay, Dialogs.Continue));
    }

    IEnumerator showDialogWithDelay(float delay, Dialogs ID){
        HideAndShowUserControls(false);
		// WaitForSeconds counts scaled time, so at 0.2 a delay of 2 lasts 10 real seconds and a
		// delay of 0.25 lasts 1.25 real seconds.
		Time.timeScale = 0.2f;
		yield return new WaitForSeconds (delay);
        Time.timeScale = 1;
        dialogPanel.SetActive (true);
		// Dialogs without a case here, CounterDialog among them, only switch on dialogPanel.
		switch (ID) {
		case Dialogs.Objective:
			showLevelObjectiveDialog ();
			break;
		case Dialogs.Paused:
			showLevelPausedDialog ();
			break;
		case Dialogs.Failed:
			showLevelFailedDialog ();
			break;
		case Dialogs.Complete:
			showLevelCompleteDialog ();
			break;
        case Dialogs.RateUs:
            showLevelRateUsDialog();
            break;
        case Dialogs.Continue:
            showLevelContinueDialog();
            break;
        }
	}

	public void showLevelObjectiveDialog(){
        SoundManager.Instance.PlayMusic(SoundManager.SoundID.CarRaceBgMusic);
        levelFailedDialog.SetActive (false);
		levelCompleteDialog.SetActive (false);
		levelPausedDialog.SetActive (false);
        rateUSDialog.SetActive(false);
        HideAndShowUserControls(false);

        if (GameContants.isFreeRideModeEnabled)
        {
            objectiveTxt.text = GameContants.freeRideModeObjectiveTxt;
        }
        else
        {
            // currentLevel must be below the seven entries of objectivesText.
            objectiveTxt.text = GameContants.objectivesText[GameContants.currentLevel];
        }
		levelObjectiveDialog.SetActive (true);
	}

	public void HideObjectiveDialog(){
        SoundManager.Instance.PlaySound(SoundManager.SoundID.ButtonClickEffect);
        // Pro mode shows and starts the level timer; otherwise the timer UI stays hidden.
        if (GameContants.isProModeEnabled)
        {
            timerControls.SetActive(true);
            timerControls.GetComponent<TimeController>().StartTimer();
        }else
        {
            timerControls.SetActive(false);
        }
            levelFailedDialog.SetActive (false);
		levelCompleteDialog.SetActive (false);
		levelPausedDialog.SetActive (false);
		rateUSDialog.SetActive (false);
		levelObjectiveDialog.SetActive (false);
		GameContants.currentGameState = (int)GameContants.GameStates.GamePlay;
		Time.timeScale = 1;
		// The vehicles are enabled only at the end of this countdown, not here.
		StartCoroutine (showCounterDialog ());
	}

	IEnumerator showCounterDialog(){
		counterDialog.SetActive (true);
		int i;
		// Starting from whatever counterTxt already shows, the text reads 2 at 1.25 s, 3 at 2.5 s
		// and GO! at 4 s, and the counter hides at 5 s.
		for (i = 2; i < 4; i++) {
			yield return new WaitForSeconds (1.25f);
			counterTxt.text = i.ToString ();
		}
		yield return new WaitForSeconds (1.5f);
		counterTxt.text = "GO!";
		yield return new WaitForSeconds (1.0f);
		counterDialog.SetActive (false);
		dialogPanel.SetActive (false);
        foreach (GameObject _v in vehicleControllers)
        {
            _v.GetComponent<RCC_CarControllerV3>().enabled = true;
            // Turning isKinematic off lets physics move each vehicle from this point on.
            _v.GetComponent<Rigidbody>().isKinematic = false;
        }
		mMainCamera.GetComponent<Camera> ().enabled = true;
		mCouterCamera.SetActive (false);

        HideAndShowUserControls(true);
    }

    public void showLevelPausedDialog(){
		levelFailedDialog.SetActive (false);
		levelCompleteDialog.SetActive (false);
		levelObjectiveDialog.SetActive (false);
        rateUSDialog.SetActive(false);
		continueDialog.SetActive (false);
        levelPausedDialog.SetActive (true);
	}

	public void showLevelFailedDialog(){
        SoundManager.Instance.PlaySound(SoundManager.SoundID.LevelFailedSound);
        levelPausedDialog.SetActive (false);
		levelCompleteDialog.SetActive (false);
		levelObjectiveDialog.SetActive (false);
        rateUSDialog.SetActive(false);
        continueDialog.SetActive(false);
        // The static counter survives restarts, so the skip button appears on every second failure
        // (the 2nd, the 4th and so on) until showNextLevel resets it.
        GameContants.levelFailCounter++;
        if (GameContants.levelFailCounter % 2 == 0)
        {
            skipBtn.SetActive(true);
        }
        else
        {
            skipBtn.SetActive(false);
        }
        levelFailedDialog.SetActive (true);
	}

	public void showLevelCompleteDialog(){
        SoundManager.Instance.PlaySound(SoundManager.SoundID.LevelCompletedSound);
        DestroyExtraAssets ();

        levelPausedDialog.SetActive (false);
		levelFailedDialog.SetActive (false);
		levelObjectiveDialog.SetActive (false);
        rateUSDialog.SetActive(false);
        continueDialog.SetActive(false);

        nextBtn.SetActive(true);
        levelCompleteDialog.SetActive (true);
        if (GameContants.isFreeRideModeEnabled)
        {
            // Free ride only counts completions; it never unlocks levels or pays coins.
            PlayerPrefs.SetInt("FreeRideCounter", PlayerPrefs.GetInt("FreeRideCounter",0)+1);
            PlayerPrefs.Save();
        }
        else
        {
            // The reward is paid only for finishing the highest unlocked level that is not the
            // last one. With UnlockedLevel 2, clearing level 2 raises it to 3 and adds 500 coins,
            // while replaying level 1 or clearing level 6 changes nothing.
            if (GameContants.currentLevel >= GameContants.UnlockedLevel && GameContants.currentLevel < GameContants.Total_Levels-1)
            {
                GameContants.UnlockedLevel++;
                GameContants.coinsInHand += 500;

                PlayerPrefs.SetInt("" + GameContants.PlayPrefNames.COINS_IN_HAND, GameContants.coinsInHand);
                PlayerPrefs.SetInt(GameContants.currentEpisode + ":" + GameContants.PlayPrefNames.UNLOCK_LEVEL, GameContants.UnlockedLevel);
                PlayerPrefs.Save();

                // The rate prompt can appear only when level 2 is cleared as the highest unlocked
                // level, and only until RateUs stores RateUS = 1; it opens directly rather than
                // through the delayed coroutine.
                if (PlayerPrefs.GetInt("RateUS", 0) == 0)
                {
                    if (GameContants.currentLevel == 2)
                    {
                        showLevelRateUsDialog();
                    }
                }



            }
        }

	}

    public void showLevelRateUsDialog()
    {
        rateUsTxt.text = GameContants.rateUsText;
        rateUSDialog.SetActive (true);
    }

    public void showLevelContinueDialog()
    {
        continueDialog.SetActive(true);
    }




    /// <summary>
    /// Clears every dialog and returns to GamePlay at full speed; in pro mode the timer goes on
    /// through StartAgainTimer rather than StartTimer.
    /// </summary>
    public void gameResumed(){
        Time.timeScale = 1;
        SoundManager.Instance.PlaySound(SoundManager.SoundID.ButtonClickEffect);

        HideAndShowUserControls(true);

        GameContants.currentGameState = (int)GameContants.GameStates.GamePlay;
		levelPausedDialog.SetActive (false);
		levelFailedDialog.SetActive (false);
		levelObjectiveDialog.SetActive (false);
        rateUSDialog.SetActive(false);
		levelCompleteDialog.SetActive (false);
        continueDialog.SetActive(false);
        dialogPanel.SetActive (false);

        if (GameContants.isProModeEnabled)
        {
            timerControls.GetComponent<TimeController>().StartAgainTimer();
        }
    }

	public void gameRestart(){
        SoundManager.Instance.PlaySound(SoundManager.SoundID.ButtonClickEffect);
        GameContants.isVehicleCrashed = false;
        DestroyExtraAssets ();
		// GetHashCode on an enum returns its underlying value, so this loads build index 2;
		// currentScene is left unchanged, so Loading reloads the same scene.
		SceneManager.LoadScene (GameContants.SceneNames.Loading.GetHashCode());
	}

    private void DestroyExtraAssets()
    {
				
    }

    public void showHomeScreen(){
        SoundManager.Instance.PlaySound(SoundManager.SoundID.ButtonClickEffect);
        DestroyExtraAssets();
		// Loading reads currentScene to decide which scene follows the loading screen.
		GameContants.currentScene=(int)GameContants.SceneNames.MainMenu;
		SceneManager.LoadScene (GameContants.SceneNames.Loading.GetHashCode());
	}


	public void showNextLevel(){
        SoundManager.Instance.PlaySound(SoundManager.SoundID.ButtonClickEffect);
        // In this class the skip button is switched on only by an even-numbered failure, and
        // pressing this then counts the level as completed, unlock and coins included, instead of
        // leaving the level.
        if (skipBtn.activeSelf)
        {
            skipBtn.SetActive(false);
            showLevelCompleteDialog();
        }
        else
        {
            DestroyExtraAssets();
            // Resets the fail count and asks the menu to open on level selection.
            GameContants.levelFailCounter = 0;
            GameContants.currentScene = (int)GameContants.SceneNames.MainMenu;
            GameContants.isLevelSelectionMenu = true;
            SceneManager.LoadScene(GameContants.SceneNames.Loading.GetHashCode());
        }
    }

    /// <summary>
    /// Hides only the given object and leaves the game state and time scale unchanged.
    /// </summary>
    public void CloseCurrentDialog(GameObject currentDialog)
    {
        SoundManager.Instance.PlaySound(SoundManager.SoundID.ButtonClickEffect);
        currentDialog.SetActive(false);
    }

    public void RateUs(GameObject currentDialog)
    {
        SoundManager.Instance.PlaySound(SoundManager.SoundID.ButtonClickEffect);
        CloseCurrentDialog(currentDialog);

        Application.OpenURL (GameContants.RateUS);
        // The stored flag stops showLevelCompleteDialog from offering the rate prompt again.
        PlayerPrefs.SetInt("RateUS", 1);
        PlayerPrefs.Save();
    }
}
