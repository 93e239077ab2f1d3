/*
 * Holds static state shared by HUD, the controllers and the loading scene. Static fields keep
 * their values across scene loads, which is how the chosen level, scene and mode reach the next
 * scene.
 */
using UnityEngine;

public static class GameContants {

    /// <summary>
    /// The values are scene build indices, and HUD passes SceneNames.Loading to LoadScene as an
    /// int.
    /// </summary>
    public enum SceneNames
    {
        MainMenu = 0,
        GamePlay2 = 1,
        Loading = 2,
    }

    public enum GameStates
    {
        Pause = 0,
        GamePlay,
    }

	/// <summary>
	/// HUD builds PlayerPrefs keys from the member names, such as "COINS_IN_HAND" and
	/// "0:UNLOCK_LEVEL", so renaming a member loses saved progress; the numeric values never appear
	/// in the keys.
	/// </summary>
	public enum PlayPrefNames{
		UNLOCK_LEVEL=0,
		UNLOCK_VEHICLE=1000,
		COINS_IN_HAND=2000,
    }

    public const string MoreGames = "https://play.google.com/store/apps/developer?id=Sample+Studio";
    public const string RateUS = "market://details?id=APP_PACKAGE_ID";
    public const string PrivacyPolicy = "http://sample-studio.example/privacy-policy";

	/// <summary>
	/// This sizes the per-level arrays; objectivesText and timeRequiredForEachLevel hold one entry
	/// per level and are indexed by currentLevel.
	/// </summary>
	public const int Total_Levels = 7;
	public const int Total_Vehicles = 4;
	public const int Default_Coins_In_Hand = 500;
    public const string rateUsText = "Do you want to rate us?";

    public static bool isProModeEnabled = false;
    public static bool isFreeRideModeEnabled = false;
	public static bool isTouchEndLine = false;
    public static bool isVehicleCrashed = false;
    public static int levelFailCounter = 0;

    ///For One Time Play Pref Init
    public static bool isPrefInitialized = false;
    public static bool isLevelSelectionMenu = false;
    public static int currentEpisode = 0;
    public static int currentLevel=0;
	public static int currentVehicle=0;
    public static int currentScene = (int)SceneNames.GamePlay2;
    public static int currentGameState = (int)GameStates.GamePlay;

	public static int coinsInHand=0;
    public static int vehicleControls = 0;

    public static int  UnlockedLevel=0;
	/// <summary>
	/// There is one flag per vehicle, matching Total_Vehicles, and only the first vehicle starts
	/// unlocked.
	/// </summary>
	public static bool[] UnlockedVehiclesStatus=new bool[]{true,false,false,false};

    public static string[] objectivesText = new string[] {
        "Needs balancing, and reach at the finishing point!",
        "Cross carefully and reach at the finishing point!",
        "Cross the opponents and reach at the finishing point!",
        "Needs balancing, and reach at the finishing point!",
        "Cross carefully and reach at the finishing point!",
        "Cross the opponents and reach at the finishing point!",
        "Finally, you reach at the destination point!"
    };
    public static string freeRideModeObjectiveTxt = "Cross all the hurdles and reach at the destination point!";

    /// <summary>
    /// The prices are display strings, not numbers.
    /// </summary>
    public static string[] vehiclePrices = new string[] {
		"0","2,000","2,500","3,000"
	};

    public static int[] timeRequiredForEachLevel = new int[] {
        120,
        110,
        100,
        90,
        85,
        80,
        75
    };
}
