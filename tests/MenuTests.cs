/*
 * Drives the menu scene through GameTest helpers: Run replays scripted taps, key presses and
 * waits; Restart reloads after PlayerPrefs are seeded; Find, Get and Shown inspect objects by
 * hierarchy path. The tests check what the menu reads from saved prefs at start, and the panel
 * flow from main menu through mode, level and hero selection. They also cover the Escape chain
 * that ends in quitting, the outside links, and the loading screen's hand-off to the level.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuStartLoadsCoinsPlaysMusicAndShowsWhatIsLocked()
    {
        // With no saved prefs the menu starts at 500 coins, shows the rate button and needs 2 free
        // rides to unlock episodes.
        Assert.Equal(500, GameContants.coinsInHand);
        Assert.True(Shown("MainMenus/Main"));
        Assert.Equal("MainMenuMusic", Get<AudioSource>("SoundManager/Music").clip.name);
        Assert.True(Shown("MainMenus/Main/RateUs"));
        Assert.Equal("Unlocked After 2 Free Rides", Get<Text>("MainMenus/ModeSelection/EpisodeLock/Label").text);

        // Seeding prefs and restarting shows they are read at start: 1500 coins, RateUS 1 hides
        // the rate button, and one ride done leaves 2 - 1 = 1.
        PlayerPrefs.SetInt("COINS_IN_HAND", 1500);
        PlayerPrefs.SetInt("RateUS", 1);
        PlayerPrefs.SetInt("FreeRideCounter", 1);
        Restart();
        Assert.Equal(1500, GameContants.coinsInHand);
        Assert.False(Find("MainMenus/Main/RateUs").activeSelf);
        Assert.Equal("Unlocked After 1 Free Rides", Get<Text>("MainMenus/ModeSelection/EpisodeLock/Label").text);

        // Two free rides meet the threshold, so the lock is hidden rather than relabelled.
        PlayerPrefs.SetInt("FreeRideCounter", 2);
        Restart();
        Assert.False(Find("MainMenus/ModeSelection/EpisodeLock").activeSelf);
    }

    [Fact]
    public void PlayOpensModesAndBackWalksThePanelsBackThenQuits()
    {
        Run("tap MainMenus PlayGame");
        Assert.True(Shown("MainMenus/ModeSelection"));
        Assert.False(Shown("MainMenus/Main"));

        // Escape from level selection returns to mode selection and shows no interstitial.
        Run("tap MainMenus ModeSelection 1", "key Escape");
        Assert.True(Shown("MainMenus/ModeSelection"));
        Assert.False(Shown("MainMenus/LevelSelection"));
        Assert.DoesNotContain("Chartboost", Output);

        Run("tap MainMenus ModeSelection 1", "tap MainMenus PlayLevel 0", "key Escape");
        Assert.True(Shown("MainMenus/LevelSelection"));
        Assert.False(Shown("MainMenus/HeroSelection"));

        // Free ride skips level selection, so Escape from hero selection goes straight back to
        // mode selection.
        Run("key Escape", "tap MainMenus ModeSelection 0", "key Escape");
        Assert.True(Shown("MainMenus/ModeSelection"));
        Assert.False(Shown("MainMenus/HeroSelection"));

        // The exit tap returns to main and shows an interstitial but does not quit; only Escape on
        // main quits.
        Run("tap MainMenus ExistGame");
        Assert.True(Shown("MainMenus/Main"));
        Assert.Contains("Chartboost interstitial shown", Output);
        Assert.False(Engine.quit);

        Run("key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void FreeRidePicksARandomLevelAndOpensHeroSelection()
    {
        Run("tap MainMenus PlayGame", "tap MainMenus ModeSelection 0");
        Assert.True(GameContants.isFreeRideModeEnabled);
        // The random free-ride level lies in 0 to 6 inclusive.
        Assert.InRange(GameContants.currentLevel, 0, 6);
        Assert.True(Shown("MainMenus/HeroSelection"));
        Assert.False(Shown("MainMenus/ModeSelection"));
    }

    [Fact]
    public void EpisodeShowsLocksAboveItsUnlockedLevelAndOnlyOpenLevelsPlay()
    {
        // The key is prefixed with the mode index 1; value 2 leaves Level2 open while Level3 stays
        // locked and ignores taps.
        PlayerPrefs.SetInt("1:UNLOCK_LEVEL", 2);
        Run("tap MainMenus PlayGame", "tap MainMenus ModeSelection 1");
        Assert.False(GameContants.isFreeRideModeEnabled);
        Assert.False(Find("MainMenus/LevelSelection/Levels/Level2/Lock").activeSelf);
        Assert.True(Find("MainMenus/LevelSelection/Levels/Level3/Lock").activeSelf);

        Run("tap MainMenus PlayLevel 3");
        Assert.True(Shown("MainMenus/LevelSelection"));
        Assert.False(Shown("MainMenus/HeroSelection"));

        Run("tap MainMenus PlayLevel 2");
        Assert.Equal(2, GameContants.currentLevel);
        Assert.True(Shown("MainMenus/HeroSelection"));
    }

    [Fact]
    public void HeroPickLoadsTheLevelWithThatVehicleThroughLoading()
    {
        // Picking hero 3 for level 1 removes the menu scene, tags Vehicle3 as Player and activates
        // Level1.
        EnterLevel(1, 3);
        Assert.Equal(3, GameContants.currentVehicle);
        Assert.Null(Find("MainMenus"));
        Assert.Equal("Player", Find("PlayersLevelPosition/Vehicle3").tag);
        Assert.True(Shown("Levels/Level1"));
    }

    [Fact]
    public void LinksOpenTheirPagesAndRatingIsRemembered()
    {
        // Rating saves RateUS 1 and hides its button, the same state the first test restores on
        // restart.
        Run("tap MainMenus MoreGames", "tap MainMenus PrivacyPolicy", "tap MainMenus RateUs");
        Assert.Contains("Open URL: https://play.google.com/store/apps/developer?id=Example+Game+Studio", Output);
        Assert.Contains("Open URL: http://zenrotix.webs.com/privacy-policy", Output);
        Assert.Contains("Open URL: market://details?id=", Output);
        Assert.False(Shown("MainMenus/Main/RateUs"));
        Assert.Equal(1, PlayerPrefs.GetInt("RateUS", 0));
    }

    [Fact]
    public void LoadingFlashesItsTextUntilTheSceneHasLoaded()
    {
        // The loading text toggles within 0.02 s, and the HUD appears only after the further 0.2 s
        // wait finishes loading.
        Run("tap MainMenus PlayGame", "tap MainMenus ModeSelection 0", "tap MainMenus SelectHero 0");
        Text text = Get<Text>("Loading/Text");
        bool before = text.enabled;
        Run("wait 0.02");
        Assert.NotEqual(before, text.enabled);
        Assert.Null(Find("HUD"));

        Run("wait 0.2");
        Assert.Null(Find("Loading"));
        Assert.NotNull(Find("HUD"));
    }
}
