/// <summary>
/// Gives the key strings under which the game keeps its values in PlayerPrefs, so every reader and
/// writer of a value spells its key the same way. They are a lock flag for each of five guns and
/// for each of five scopes, single keys such as the level and total stars, and the two bases below.
/// </summary>
public class AppConstants {

	#region PlayerPrefs Keys

	public const string IS_FIRST_TIME = "IsFirstTime";
	public const string IS_UPDATED_1_4 = "IsUpdated1.4";

	public const string IS_LOCKED_GUN1 = "IsLockedGun1";
	public const string IS_LOCKED_GUN2 = "IsLockedGun2";
	public const string IS_LOCKED_GUN3 = "IsLockedGun3";
	public const string IS_LOCKED_GUN4 = "IsLockedGun4";
	public const string IS_LOCKED_GUN5 = "IsLockedGun5";

	public const string IS_LOCKED_SCOPE1 = "IsLockedScope1";
	public const string IS_LOCKED_SCOPE2 = "IsLockedScope2";
	public const string IS_LOCKED_SCOPE3 = "IsLockedScope3";
	public const string IS_LOCKED_SCOPE4 = "IsLockedScope4";
	public const string IS_LOCKED_SCOPE5 = "IsLockedScope5";

	public const string INTERSTITIAL_AD = "InterstitialAd";
	public const string LEVEL = "Level";
	public const string SCORES = "Scores";
	public const string TOTAL_STARS = "TotalStars";

	// Bases: the level number, 1 to 10, is appended.
	public const string LEVEL_STARS = "LevelStars";
	public const string LEVEL_REMAINING_TIME = "LevelRemainingTime";

	#endregion
}
