/*
 * Defines the game's status and mode values and the GameManager singleton that holds shared state
 * such as the current level, mode and level results, plus static links that Player, Timer and
 * GameController fill in their Awake. GameManager routes the ad library's rewarded-video
 * completion: during GAME_OVER it goes to the game over screen, otherwise to the selection menu's
 * shop handler.
 */
using UnityEngine;
public enum GAME_STATUS
{
	LEVEL_SELECTION,
	GAME_PLAY,
	PAUSE,
	SETTINGS,
	SUCCESS,
	GAME_OVER,
	SHOP,
}

public enum GAME_MODE
{
	LEVELS,
	SCOPECHALLENGE,
}
public class GameManager : Singleton<GameManager> 
{




	public int currentLevel = 1;
	public bool isSound = true;
	public GAME_MODE GameMode = GAME_MODE.LEVELS;
	public static UIManager UI = null;
	public static Player player;
	public static Timer TIMER;
	public static GameController CONTROLLER;
	public int SelectedScope;
	public int interstitialAdCounter = 0;
	public int levelRemainingTime = 0;

	public static bool isVideoShown = false;

	public bool isInstructionsShown;


	public int selectedGun = 1;
	public GAME_STATUS gameStatus;
	public int levelStars = 0;
	public bool isReadyToFinish = false;
	/// <summary>
	/// Picks the time cut GameController applies at level start: 1 none, 2 half, 3 a third.
	/// </summary>
	public int mode = 1;
	public bool adShownOnLevelSelection = false;

	public AudioSource buttonSound;


	public override void Awake()
	{
		base.Awake ();
		ConsoliAds.onRewardedVideoAdCompletedEvent += OnRewardedVideoAdCompleted;
		
	}
	
	void OnRewardedVideoAdCompleted()
	{

		if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_OVER) 
		{
			GameOver gameoverScreen = (GameOver)UI.GetUI(SCREEN_NAME.GAME_OVER);
			gameoverScreen.OnRewardedVideoAdCompletedGameOver();

		}
		else
		{
			SelectionMenu selectionMenu = (SelectionMenu)UI.GetUI (SCREEN_NAME.SELECTION_MENU);
			selectionMenu.OnRewardedVideoCompletedShop ();

		}
	}
}
