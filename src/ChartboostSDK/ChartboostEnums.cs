namespace ChartboostSDK
{
	/// <summary>
	/// Chartboost Impression level type.
	/// This is used to create a specific metric for your app that enhances reporting and helps you prioritize user segments for future season ads.
	/// </summary>
	public enum CBLevelType
	{
		/// <summary>
		/// Numbering starts at 1, so 0, the default of an unset field, matches no member.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,   // Use when the user has met a new high score, completed a level, or otherwise progressed in the app. 
		CURRENT_AREA = 2,  // Use when the user has moved between regions: towns, dungeons, or other types of virtual zones.
		CHARACTER_LEVEL = 3,  // Use when the user has increased their power or leveled up their avatar.
		OTHER_SEQUENTIAL = 4, // Use when the user has leveled up and the previous levelTypes do not fit your genre.
		OTHER_NONSEQUENTIAL = 5, // Use when the user has entered a phase in the app and the other levelTypes do not fit your genre.
	}


	/// <summary>
	/// Chartboost Click Errors enum.
	/// </summary>
	public enum CBClickError
	{
		/// <summary>
		/// Explicit numbers keep each value's meaning if members are reordered.
		/// </summary>
		UriInvalid = 0,
		UriUnrecognized = 1,
		AgeGateFailure = 2,
		Internal = 3
	}

	/// <summary>
	/// Chartboost Status Bar Behavior enum.
	/// This enum is used to specify what you want to do with status bar in your game.
	/// </summary>
	public enum CBStatusBarBehavior
	{
		Ignore = 0,         // Only hide when required (App Store Interstitials and fullscreen streaming video, for example),
		RespectButtons = 1,    // Hide all Chartboost UI elements with this behavior when the dashboard status bar setting is off (default)
		Respect = 2         // Hide all Chartboost UI elements with this behavior when any app status bar setting is hidden
	}

}
