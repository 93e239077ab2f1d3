/*
 * Gameplay tests that drive the game through text commands run in order by Host.Run, then check
 * scene objects found by slash paths, their components, GameContants state, saved PlayerPrefs and
 * the console output. Each test starts from the first-launch state the GameTest constructor sets
 * up. Some tests call Restart to begin a new launch in which saved prefs stay, so a later part
 * builds on what an earlier part saved. The player path is fixed to Vehicle0, the vehicle that
 * EnterLevel and EnterFreeRide pick by default.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : GameTest
{
    /// <summary>
    /// With SelectHero 0 this path is the player; the first test picks vehicle 2, so there the same
    /// path is an opponent.
    /// </summary>
    const string Player = "PlayersLevelPosition/Vehicle0";

    /// <summary>
    /// Free ride is mode 0 and taps no PlayLevel, so the level played is whatever
    /// GameContants.currentLevel holds; tests read that field instead of assuming a number.
    /// </summary>
    static void EnterFreeRide()
    {
        Run("tap MainMenus PlayGame", "tap MainMenus ModeSelection 0", "tap MainMenus SelectHero 0", "wait 0.5");
    }

    /// <summary>
    /// A push of 2000 on the x axis is past the per-axis limit that
    /// ChainBreaksPastAThousandOnEachAxisAndOnlyOnce checks; the 8 seconds leave room for the
    /// failed dialog to show.
    /// </summary>
    static void Fail()
    {
        Run("force Chain 2000 0 0", "wait 8");
    }

    /// <summary>
    /// Only the player's body entering the finish line ends the level; an opponent's body only
    /// stops that opponent, as PlayerCrossingTheFinishCompletesTheLevelUnlocksTheNextAndPays shows.
    /// </summary>
    static void Finish()
    {
        Run("enter FinishLine " + Player + "/Model/Body", "wait 8");
    }

    [Fact]
    public void LevelSetUpMakesThePickedVehicleThePlayerAndTheOthersCappedOpponents()
    {
        // Vehicle 2 is picked so that Vehicle0 is an opponent, whose AI top speed is expected to
        // be capped between 90 and 94.
        EnterLevel(1, 2);
        GameObject player = Find("PlayersLevelPosition/Vehicle2");
        Assert.Equal("Player", player.tag);
        Assert.Equal("Player", Find("PlayersLevelPosition/Vehicle2/Model/Body").tag);
        Assert.Same(player.transform, Get<RCC_Camera>("RCCCamera").playerCar);
        Assert.True(Shown("RCCCamera"));
        Assert.Same(player, Get<HUD>("HUD").mPlayer);
        Assert.Equal("opponent", Find(Player).tag);
        Assert.InRange(Get<RCC_AICarController>(Player).maximumSpeed, 90, 94);
        Assert.True(Shown("Levels/Level1"));
        // Level 1 shows its Levels object but not its props, and exactly one of the three
        // Environment parts is shown.
        Assert.False(Shown("Props/Props1"));
        Assert.NotNull(Find("LevelPrefab1(Clone)/Track"));
        Assert.Single(Enumerable.Range(0, 3), i => Shown("Environment/Part" + i));

        // Restart keeps the unlock that EnterLevel saved. Free ride then shows only the picked
        // vehicle, leaves the others untagged, shows the props of the current level and, after 2
        // seconds, the free ride objective.
        Restart();
        EnterFreeRide();
        Assert.True(Shown(Player));
        Assert.False(Shown("PlayersLevelPosition/Vehicle1"));
        Assert.Equal("Untagged", Find("PlayersLevelPosition/Vehicle1").tag);
        Assert.True(Shown("Props/Props" + GameContants.currentLevel));
        Run("wait 2");
        Assert.Equal(GameContants.freeRideModeObjectiveTxt, Get<Text>("HUD/DialogPanel/Objective/Text").text);
    }

    [Fact]
    public void CutScenePlaysItsMusicTypesCaptionsAndSkipOpensTheObjective()
    {
        string caption = "The king kidnapped the princess of persia with the help of army!";
        EnterLevel(0);
        Assert.Equal("CutSceneMusic", Get<AudioSource>("SoundManager/Music").clip.name);
        // The skip button stays hidden at first and is expected to show by 3.5 seconds.
        Assert.False(Shown("CutScene/Skip"));
        Run("wait 3.5");
        Assert.True(Shown("CutScene/Skip"));

        Run("tap CutScene showNextCutSceneText 10", "wait 1.5");
        string typed = Get<Text>("CutScene/Dialog/Text").text;
        Assert.True(Shown("CutScene/Dialog"));
        // After 1.5 seconds the caption must be typed only partly: typed is a non-empty strict
        // prefix of it. Four seconds later the whole caption is shown.
        Assert.InRange(typed.Length, 1, caption.Length - 1);
        Assert.StartsWith(typed, caption);
        Run("wait 4");
        Assert.Equal(caption, Get<Text>("CutScene/Dialog/Text").text);

        Run("tap CutScene SkipCutScene", "wait 2");
        Assert.False(Shown("CutScene"));
        Assert.True(Shown("HUD/DialogPanel/Objective"));
        Assert.Equal("GamePlayMusic", Get<AudioSource>("SoundManager/Music").clip.name);
    }

    [Fact]
    public void LevelWithoutCutSceneGoesStraightToTheObjective()
    {
        // Level 6 has no cut scene, so the objective shows within 4 seconds with no skip tap, and
        // no exception text may reach the console.
        EnterLevel(6);
        Run("wait 4");
        Assert.True(Shown("HUD/DialogPanel/Objective"));
        Assert.DoesNotContain("Exception", Output);
    }

    [Fact]
    public void StartCountsDownThenReleasesTheVehicles()
    {
        EnterLevel(3);
        Run("wait 2");
        Assert.Equal(GameContants.objectivesText[3], Get<Text>("HUD/DialogPanel/Objective/Text").text);
        Run("tap HUD HideObjectiveDialog");
        Text counter = Get<Text>("HUD/DialogPanel/Counter/Text");
        // The waits add up, so 2 shows by 1.3 s, 3 by 2.55 s and GO! by 4.05 s after the tap. At
        // GO! the player is still kinematic; release is checked a second later.
        Assert.Equal("1", counter.text);
        Run("wait 1.3");
        Assert.Equal("2", counter.text);
        Run("wait 1.25");
        Assert.Equal("3", counter.text);
        Run("wait 1.5");
        Assert.Equal("GO!", counter.text);
        Assert.True(Get<Rigidbody>(Player).isKinematic);

        Run("wait 1");
        Assert.False(Shown("HUD/DialogPanel"));
        foreach (GameObject vehicle in Get<HUD>("HUD").vehicleControllers)
        {
            Assert.True(vehicle.GetComponent<RCC_CarControllerV3>().enabled);
            Assert.False(vehicle.GetComponent<Rigidbody>().isKinematic);
        }
        Assert.True(Get<Camera>("MainCamera").enabled);
        Assert.False(Shown("CounterCamera"));
        Assert.True(Shown("HUD/Controls"));
    }

    [Fact]
    public void PauseShowsThePausedDialogAndResumeGoesBackToTheRace()
    {
        EnterLevel(0);
        StartRace();
        // Pausing with a delay of 0 takes effect within a 0.1 second wait, while gameResumed is
        // checked at once, with no wait.
        Run("tap HUD showLevelPausedDialogWithDelay 0", "wait 0.1");
        Assert.Equal((int)GameContants.GameStates.Pause, GameContants.currentGameState);
        Assert.True(Shown("HUD/DialogPanel/Paused"));
        Assert.False(Shown("HUD/Controls"));

        Run("tap HUD gameResumed");
        Assert.Equal((int)GameContants.GameStates.GamePlay, GameContants.currentGameState);
        Assert.False(Shown("HUD/DialogPanel"));
        Assert.True(Shown("HUD/Controls"));
    }

    [Fact]
    public void ProModeTimerCountsDownHoldsWhilePausedAndFailsAtZero()
    {
        Run("pro on");
        EnterLevel(0);
        StartRace();
        TimeController timer = Get<TimeController>("HUD/Timer");
        Text text = Get<Text>("HUD/Timer/Text");
        // After StartRace the pro timer is expected between 110 and 119 seconds and drops by one
        // for each waited second.
        Assert.InRange(timer.timeRemaining, 110, 119);
        int running = timer.timeRemaining;
        Run("wait 3");
        Assert.Equal(running - 3, timer.timeRemaining);

        Run("tap HUD showLevelPausedDialogWithDelay 0", "wait 0.5");
        int held = timer.timeRemaining;
        Run("wait 3");
        Assert.Equal(held, timer.timeRemaining);

        Run("tap HUD gameResumed");
        int resumed = timer.timeRemaining;
        Run("wait 3");
        Assert.Equal(resumed - 3, timer.timeRemaining);
        // This waits until 65 remain. For example, from 104 it waits 39 s, and the text then reads
        // 1:05 in minutes and seconds.
        Run("wait " + (timer.timeRemaining - 65));
        Assert.Equal("1:05", text.text);

        // The 76 seconds are 65 plus slack, so the timer reaches zero: the text reads 0:00, the
        // failed dialog shows and the player loses control.
        Run("wait 76");
        Assert.Equal("0:00", text.text);
        Assert.True(Shown("HUD/DialogPanel/Failed"));
        Assert.False(Get<RCC_CarControllerV3>(Player).canControl);
    }

    [Fact]
    public void ChainBreakFailsTheLevelStopsEveryVehicleAndKillsTheRiders()
    {
        EnterLevel(0);
        StartRace();
        // A push of 1001 on z breaks the chain. That sets its breakForce to 100, prints the
        // ChainBreak sound, takes control from every vehicle and sets each rider's death flag.
        Run("force Chain 0 0 1001", "wait 0.1");
        Assert.Equal(100, Get<HingeJoint>("Chain").breakForce);
        Assert.Contains("Sound plays ChainBreak", Output);
        foreach (GameObject vehicle in Get<HUD>("HUD").vehicleControllers)
        {
            Assert.False(vehicle.GetComponent<RCC_CarControllerV3>().canControl);
            Assert.True(vehicle.GetComponent<QuardPlayerController>().animator.GetBool("isDeath"));
        }
        Run("wait 8");
        Assert.True(Shown("HUD/DialogPanel/Failed"));
    }

    [Theory]
    [InlineData("-1001 0 0")]
    [InlineData("0 1001 0")]
    [InlineData("0 0 -1001")]
    public void ChainBreaksPastAThousandOnEachAxisAndOnlyOnce(string force)
    {
        EnterLevel(0);
        StartRace();
        // A push of exactly 1000 on each axis, in either sign, leaves breakForce infinite, so the
        // limit is strictly above 1000 per axis whatever the sign.
        Run("force Chain 1000 -1000 1000", "wait 0.1");
        Assert.True(float.IsPositiveInfinity(Get<HingeJoint>("Chain").breakForce));

        // Each case goes past the limit on one axis only. The level fails once, and a resume
        // followed by 8 more seconds must not count a second fail.
        Run("force Chain " + force, "wait 8");
        Assert.Equal(100, Get<HingeJoint>("Chain").breakForce);
        Assert.Equal(1, GameContants.levelFailCounter);
        Run("tap HUD gameResumed", "wait 8");
        Assert.Equal(1, GameContants.levelFailCounter);
    }

    [Fact]
    public void ChainHitsSparkForHalfASecondThenRestThreeSeconds()
    {
        EnterLevel(0);
        StartRace();
        // A hit from the rock gives no spark; a hit from a vehicle does, and prints the Chained
        // sound.
        Run("hit Chain Levels/Level0/Rock");
        Assert.False(Shown("Chain/Spark"));
        Run("hit Chain PlayersLevelPosition/Vehicle1", "wait 0.1");
        Assert.True(Shown("Chain/Spark"));
        Assert.Contains("Sound plays Chained", Output);
        Run("wait 0.5");
        Assert.False(Shown("Chain/Spark"));
        // The spark hides after 0.5 s. A vehicle hit right after is ignored, and one 3 s later
        // sparks again.
        Run("hit Chain PlayersLevelPosition/Vehicle1");
        Assert.False(Shown("Chain/Spark"));
        Run("wait 3", "hit Chain PlayersLevelPosition/Vehicle1");
        Assert.True(Shown("Chain/Spark"));
    }

    [Fact]
    public void PlayerCrossingTheFinishCompletesTheLevelUnlocksTheNextAndPays()
    {
        EnterLevel(0);
        StartRace();
        // An opponent crossing the line gets its AI and control turned off, and the finish effects
        // are not shown.
        Run("enter FinishLine PlayersLevelPosition/Vehicle1/Model/Body");
        Assert.False(Get<RCC_AICarController>("PlayersLevelPosition/Vehicle1").enabled);
        Assert.False(Get<RCC_CarControllerV3>("PlayersLevelPosition/Vehicle1").canControl);
        Assert.False(Shown("FinishLine/Effects"));

        Finish();
        Assert.False(Get<RCC_CarControllerV3>(Player).canControl);
        Assert.True(Shown("HUD/DialogPanel/Complete"));
        Assert.Contains("Sound plays LevelComplete", Output);
        Assert.Equal(1, PlayerPrefs.GetInt("1:UNLOCK_LEVEL", 0));
        // From an empty save, the first clear of level 0 stores unlock 1 and 1000 coins.
        Assert.Equal(1000, PlayerPrefs.GetInt("COINS_IN_HAND", 0));
    }

    [Fact]
    public void OnlyTheFirstClearOfTheNewestLevelUnlocksPaysAndAsksForARating()
    {
        // With unlock preset to 2, clearing level 0 raises neither the unlock nor coinsInHand past
        // 500. Clearing level 2, the newest, raises the unlock to 3 and asks for a rating.
        PlayerPrefs.SetInt("1:UNLOCK_LEVEL", 2);
        EnterLevel(0);
        StartRace();
        Finish();
        Assert.Equal(2, PlayerPrefs.GetInt("1:UNLOCK_LEVEL", 0));
        Assert.Equal(500, GameContants.coinsInHand);

        Restart();
        EnterLevel(2);
        StartRace();
        Finish();
        Assert.Equal(3, PlayerPrefs.GetInt("1:UNLOCK_LEVEL", 0));
        Assert.True(Shown("HUD/DialogPanel/RateUs"));

        Restart();
        // EnterLevel(6) stores Math.Max(6, 3) = 6. Clearing level 6 leaves the unlock at 6 and is
        // expected to save 1000 coins.
        EnterLevel(6);
        StartRace();
        Finish();
        Assert.Equal(6, PlayerPrefs.GetInt("1:UNLOCK_LEVEL", 0));
        Assert.Equal(1000, PlayerPrefs.GetInt("COINS_IN_HAND", 0));

        Restart();
        // A free ride finish only counts FreeRideCounter and leaves the unlock at 6.
        EnterFreeRide();
        StartRace();
        Finish();
        Assert.Equal(1, PlayerPrefs.GetInt("FreeRideCounter", 0));
        Assert.Equal(6, PlayerPrefs.GetInt("1:UNLOCK_LEVEL", 0));
    }

    [Fact]
    public void EverySecondFailOffersSkipAndSkipCountsTheLevelComplete()
    {
        EnterLevel(0);
        StartRace();
        Fail();
        Assert.True(Shown("HUD/DialogPanel/Failed"));
        // The first fail shows Failed without Skip. After gameRestart the second fail shows Skip,
        // and showNextLevel counts the level as complete and unlocks level 1.
        Assert.False(Shown("HUD/DialogPanel/Failed/Skip"));
        Assert.Contains("Sound plays LevelFail", Output);

        Run("tap HUD gameRestart", "wait 0.5");
        StartRace();
        Fail();
        Assert.True(Shown("HUD/DialogPanel/Failed/Skip"));
        Run("tap HUD showNextLevel");
        Assert.True(Shown("HUD/DialogPanel/Complete"));
        Assert.Equal(1, PlayerPrefs.GetInt("1:UNLOCK_LEVEL", 0));
    }

    [Fact]
    public void HittingTheEnvironmentAsksToContinueOnceAndPropsFallApart()
    {
        EnterFreeRide();
        StartRace();
        // The level number comes from GameContants because free ride chooses it.
        string level = GameContants.currentLevel.ToString();
        Run("hit " + Player + " Levels/Level" + level + "/Rock", "wait 3");
        Assert.True(Shown("HUD/DialogPanel/Continue"));
        // The first rock hit shows Continue within 3 s. After a resume, a second hit shows no
        // dialog, so the question comes only once.
        Run("tap HUD gameResumed", "hit " + Player + " Levels/Level" + level + "/Rock", "wait 3");
        Assert.False(Shown("HUD/DialogPanel"));

        // The player entering the props detaches every piece: the props root is left with no
        // children, and Piece0, now found under Props, turns dynamic.
        Run("enter " + Player + " Props/Props" + level);
        Assert.Equal(0, Find("Props/Props" + level).transform.childCount);
        Assert.False(Get<Rigidbody>("Props/Piece0").isKinematic);
    }

    [Fact]
    public void RestartHomeAndNextGoBackThroughLoading()
    {
        EnterLevel(2);
        // gameRestart shows Loading at once and the same level 0.5 s later. showNextLevel leads to
        // level selection, and showHomeScreen leads to the main menu.
        Run("tap HUD gameRestart");
        Assert.NotNull(Find("Loading"));
        Run("wait 0.5");
        Assert.True(Shown("Levels/Level2"));

        Run("tap HUD showNextLevel", "wait 0.5");
        Assert.True(Shown("MainMenus/LevelSelection"));

        Run("tap MainMenus PlayLevel 2", "tap MainMenus SelectHero 0", "wait 0.5", "tap HUD showHomeScreen", "wait 0.5");
        Assert.True(Shown("MainMenus/Main"));
    }

    [Fact]
    public void SteeringLeansTheRiderAndEasesBackAndAnimationEventsSetItsPose()
    {
        EnterLevel(0);
        StartRace();
        Animator rider = Get<Animator>(Player + "/Rider");
        // Steering -1 is expected to lean Direction to about -1 within 0.5 s, and steering 0 to
        // bring it back to exactly 0.
        Run("steer " + Player + " -1", "wait 0.5");
        Assert.InRange(rider.GetFloat("Direction"), -1.05f, -0.95f);
        Run("steer " + Player + " 0", "wait 0.5");
        Assert.Equal(0f, rider.GetFloat("Direction"));

        // Animation event methods tapped by name set the pose flags. After doLevelFail, Handle is
        // a child of the vehicle root; after doDeath and 2 s, a Rider object exists under
        // PlayersLevelPosition.
        Run("tap " + Player + " doStand");
        Assert.True(rider.GetBool("isStanding"));
        Run("tap " + Player + " doSit", "tap " + Player + " doLevelFail");
        Assert.False(rider.GetBool("isStanding"));
        Assert.True(rider.GetBool("isLevelFail"));
        Assert.Same(Find(Player).transform, Find(Player + "/Handle").transform.parent);
        Run("tap " + Player + " dolevelComplete", "tap " + Player + " doDeath", "wait 2");
        Assert.True(rider.GetBool("isLevelComplete"));
        Assert.True(rider.GetBool("isDeath"));
        Assert.NotNull(Find("PlayersLevelPosition/Rider"));
    }

    [Fact]
    public void DialogsSlideInFromAnEdgeAndSlideOutThenHide()
    {
        // The centre uses the integer halves of the screen size. The dialog is active but off
        // centre at 1 s, centred by 3.5 s, off centre 0.5 s after exitAnimation and inactive by
        // 1.5 s.
        Vector3 centre = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        EnterLevel(0);
        Run("wait 1");
        GameObject dialog = Find("HUD/DialogPanel/Objective");
        Assert.True(dialog.activeSelf);
        Assert.NotEqual(centre, dialog.transform.position);
        Run("wait 2.5");
        Assert.Equal(centre, dialog.transform.position);

        Run("tap HUD/DialogPanel/Objective exitAnimation", "wait 0.5");
        Assert.True(dialog.activeSelf);
        Assert.NotEqual(centre, dialog.transform.position);
        Run("wait 1");
        Assert.False(dialog.activeSelf);
    }

    [Fact]
    public void MusicFollowsTheSceneFailMutesItAndTogglesSilenceMusicAndSounds()
    {
        // The sources are taken before any scene load and used after several, so the test expects
        // SoundManager to outlast loads.
        AudioSource music = Get<AudioSource>("SoundManager/Music");
        AudioSource sound = Get<AudioSource>("SoundManager/Sound");
        EnterLevel(0);
        StartRace();
        Assert.Equal("GamePlayMusic", music.clip.name);
        Fail();
        // A fail mutes the music and plays LevelFail, and a restart unmutes it. After both
        // toggles, the menu music and the button click keep playing, but at volume 0.
        Assert.True(music.mute);
        Assert.Equal("LevelFail", sound.clip.name);
        Run("tap HUD gameRestart", "wait 0.5");
        Assert.False(music.mute);

        Run("tap SoundManager ToggleMusicVolum", "tap SoundManager ToggleSoundVolum", "tap HUD showHomeScreen", "wait 0.5");
        Assert.Equal("MainMenuMusic", music.clip.name);
        Assert.Equal(0, music.volume);
        Run("tap MainMenus PlayGame", "wait 0.1");
        Assert.Equal("ButtonClick", sound.clip.name);
        Assert.Equal(0, sound.volume);
    }

    [Fact]
    public void EveryThirdCountedCallShowsAnAdMobInterstitialAndTheMenuReturnAChartboostOne()
    {
        EnterLevel(0);
        StartRace();
        // The counts fit every third pause: two pauses give no ad, the third gives one and the
        // sixth a second one.
        Run("tap HUD showLevelPausedDialogWithDelay 0", "tap HUD gameResumed", "tap HUD showLevelPausedDialogWithDelay 0", "tap HUD gameResumed");
        Assert.DoesNotContain("AdMob interstitial shown", Output);
        Run("tap HUD showLevelPausedDialogWithDelay 0", "tap HUD gameResumed");
        Assert.Single(Regex.Matches(Output, "AdMob interstitial shown"));
        Run("tap HUD showLevelPausedDialogWithDelay 0", "tap HUD gameResumed", "tap HUD showLevelPausedDialogWithDelay 0", "tap HUD gameResumed", "tap HUD showLevelPausedDialogWithDelay 0");
        Assert.Equal(2, Regex.Matches(Output, "AdMob interstitial shown").Count);

        Assert.DoesNotContain("Chartboost", Output);
        // No Chartboost text appears during the level; going home shows a Chartboost interstitial.
        Run("tap HUD showHomeScreen", "wait 0.5");
        Assert.Contains("Chartboost interstitial shown", Output);
    }
}
