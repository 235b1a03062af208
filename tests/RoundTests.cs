/*
 * Drives a game round through the scene loader and a fixed-step engine clock. It then checks the
 * timer, the level status, the star rating, the screens shown, rewarded-video outcomes and saved
 * preferences. Each test resets shared engine state in the constructor, loads a level with Start,
 * and advances time with Run in 0.1-second ticks. Results are read through static accessors over
 * the GameManager singleton. Because the tests share static state, the assembly attribute turns
 * off parallel runs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The round, through the scene as the start loads it.
public class RoundTests {

	/// <summary>
	/// xUnit builds a new instance for each test, so engine state is reset and any rewarded-video
	/// handler left subscribed by a previous test's scene is dropped.
	/// </summary>
	public RoundTests () {
		Engine.Reset ();
		ConsoliAds.onRewardedVideoAdCompletedEvent = null;
	}

	static GameManager Game { get { return Singleton<GameManager>.Instance; } }

	/// <summary>
	/// currentLevel counts from 1 while levels is indexed from 0, so level 2 reads levels[1].
	/// </summary>
	static Level Current { get { return GameManager.CONTROLLER.levels[Game.currentLevel - 1]; } }

	/// <summary>
	/// Input is judged by whether the mobile FPS input controller is enabled; ending a round turns
	/// it off.
	/// </summary>
	static bool InputOn { get { return GameManager.player.GetComponent<FPSInputControllerMobile> ().enabled; } }

	/// <summary>
	/// Rounds seconds*10 to a whole tick count: 2.5 gives 25 ticks of 0.1 s, and 1.9 gives 19.
	/// </summary>
	internal static void Run (float seconds) {
		for (int i = 0; i < Math.Round (seconds * 10); i++)
			Engine.Tick (0.1f);
	}

	static void Start (int level, int mode = 1) {
		Scene.Load (level, mode);
		// One tick lets the loaded scene run its start logic before any assertion.
		Run (0.1f);
	}

	/// <summary>
	/// True only when exactly one screen is active and it is the given one, so any screen left on
	/// beside it fails the check.
	/// </summary>
	static bool Shown (SCREEN_NAME screen) {
		return Array.FindAll (GameManager.UI.screens, s => s.active).Length == 1 && GameManager.UI.screens[(int)screen].active;
	}

	/// <summary>
	/// Kills one enemy per call until the count is zero; with no enemies left the loop does not
	/// run.
	/// </summary>
	static void KillAll () {
		while (Current.RemainingEnemies > 0)
			Scene.Kill (Current);
	}

	static void LoseAtOnce () {
		// With one second left, the clock hits zero after 1 s and the game ends 2 s later, so 3 s
		// covers both.
		GameManager.TIMER.RemainingTime = 1;
		Run (3);
	}

	[Fact]
	public void StartingALevelShowsItWithThePlayerAtItsSpawnPointAndItsTime () {
		StringWriter log = new StringWriter ();
		// Console output is captured so the level-load log line can be checked.
		Console.SetOut (log);
		Start (2);
		Assert.True (Current.gameObject.active);
		Assert.False (GameManager.CONTROLLER.levels[0].gameObject.active);
		Assert.Equal (Current.playerSpawningPoint.position.ToString (), GameManager.player.transform.position.ToString ());
		Assert.Equal (Current.playerSpawningPoint.forward.ToString (), GameManager.player.transform.forward.ToString ());
		// Level 2 in mode 1 starts at 90 seconds, and one second of ticks later it reads 89.
		Assert.Equal (90f, GameManager.TIMER.RemainingTime);
		Assert.True (Shown (SCREEN_NAME.GAME_PLAY));
		Assert.Contains ("CurrentLevel2", log.ToString ());
		Run (1);
		Assert.Equal (89f, GameManager.TIMER.RemainingTime);
	}

	[Theory]
	[InlineData (2, 30f)]
	[InlineData (3, 40f)]
	public void TheModeCutsTheLevelTime (int mode, float time) {
		// Level 1 gives 60 s in mode 1, against 30 and 40 in modes 2 and 3.
		Start (1, mode);
		Assert.Equal (time, GameManager.TIMER.RemainingTime);
	}

	[Fact]
	public void TheCountdownTakesASecondASecondShowsMinutesAndSecondsAndHoldsWhilePaused () {
		Start (2);
		Run (15);
		Assert.Equal (75f, GameManager.TIMER.RemainingTime);
		Assert.Equal ("01:15", GameManager.TIMER.GUITimer.text);
		GameManager.TIMER.IsPause = true;
		Run (3);
		Assert.Equal (75f, GameManager.TIMER.RemainingTime);
		Assert.Equal (GAME_STATUS.GAME_PLAY, Game.gameStatus);
	}

	[Fact]
	public void TheClockAtZeroEndsTheGameTwoSecondsLater () {
		Start (1);
		GameManager.TIMER.RemainingTime = 1;
		// Zero is reached after 1 s; the game is still running at 2.5 s and ends only at the 3 s
		// mark.
		Run (2.5f);
		Assert.Equal (GAME_STATUS.GAME_PLAY, Game.gameStatus);
		Assert.True (InputOn);
		Run (0.5f);
		Assert.Equal (GAME_STATUS.GAME_OVER, Game.gameStatus);
		Assert.False (InputOn);
		Assert.True (Shown (SCREEN_NAME.GAME_OVER));
	}

	[Fact]
	public void TheLastEnemyCompletesTheLevelWithStarsForTheTimeLeft () {
		Start (1);
		// Killing 13 s into 60 leaves 45 whole seconds when success lands 2 s later, which rates 8
		// stars.
		Run (13);
		KillAll ();
		Run (1.9f);
		Assert.Equal (GAME_STATUS.GAME_PLAY, Game.gameStatus);
		Run (0.1f);
		Assert.Equal (GAME_STATUS.SUCCESS, Game.gameStatus);
		Assert.Equal (8, Game.levelStars);
		Assert.Equal (45, Game.levelRemainingTime);
		Assert.True (Shown (SCREEN_NAME.LEVEL_COMPLETE));
		Assert.False (InputOn);
	}

	[Theory]
	[InlineData (42.6f, 8)]
	[InlineData (42f, 7)]
	[InlineData (6.6f, 2)]
	[InlineData (6f, 1)]
	public void TheStarsGoByTheBandOfTheTimeLeftAndKeepWholeSeconds (float secondsLeft, int stars) {
		Start (1);
		// Pausing freezes the clock, so the set time is exactly what gets rated.
		GameManager.TIMER.IsPause = true;
		GameManager.TIMER.RemainingTime = secondsLeft;
		KillAll ();
		Run (2);
		Assert.Equal (stars, Game.levelStars);
		// 42.6 and 42 fall in different star bands, so the rating uses the exact time while
		// levelRemainingTime keeps only whole seconds.
		Assert.Equal ((int)secondsLeft, Game.levelRemainingTime);
	}

	[Fact]
	public void AResultStandsAgainstALateClockAtZero () {
		Start (1);
		KillAll ();
		// Once success stands, a clock run down afterwards must not turn it into game over.
		Run (2);
		GameManager.TIMER.RemainingTime = 1;
		Run (4);
		Assert.Equal (GAME_STATUS.SUCCESS, Game.gameStatus);
		Assert.True (Shown (SCREEN_NAME.LEVEL_COMPLETE));
	}

	[Fact]
	public void ALevelLostFirstIsNotRated () {
		Start (1);
		LoseAtOnce ();
		// Kills made after a game over leave the level unrated, with stars at 0.
		KillAll ();
		Run (2);
		Assert.Equal (GAME_STATUS.GAME_OVER, Game.gameStatus);
		Assert.Equal (0, Game.levelStars);
		Assert.True (Shown (SCREEN_NAME.GAME_OVER));
	}

	[Fact]
	public void ARewardedVideoAtGameOverRevivesWithAQuarterOfTheLevelTime () {
		Start (1);
		LoseAtOnce ();
		// A quarter of level 1's 60 seconds is 15.
		ConsoliAds.ShowRewardedVideo ();
		Assert.Equal (GAME_STATUS.GAME_PLAY, Game.gameStatus);
		Assert.Equal (15f, GameManager.TIMER.RemainingTime);
		Assert.True (Shown (SCREEN_NAME.GAME_PLAY));
		Assert.True (InputOn);
		Run (1);
		Assert.Equal ("00:14", GameManager.TIMER.GUITimer.text);
	}

	[Fact]
	public void ARewardedVideoOutsideGameOverUnlocksTheSelectedGunAlone () {
		Start (1);
		// With gun 3 selected, the reward should set only that gun's key.
		Game.selectedGun = 3;
		ConsoliAds.ShowRewardedVideo ();
		Assert.True (PlayerPrefsX.GetBool (AppConstants.IS_LOCKED_GUN3));
		Assert.False (PlayerPrefsX.GetBool (AppConstants.IS_LOCKED_GUN2) || PlayerPrefsX.GetBool (AppConstants.IS_LOCKED_GUN4) || PlayerPrefsX.GetBool (AppConstants.IS_LOCKED_GUN5));
		Assert.Equal (GAME_STATUS.GAME_PLAY, Game.gameStatus);
	}

	[Fact]
	public void AFreshInstallGetsTheDefaultsAndASecondStartChangesNothing () {
		Start (1);
		Assert.True (PlayerPrefsX.GetBool (AppConstants.IS_LOCKED_GUN1) && PlayerPrefsX.GetBool (AppConstants.IS_LOCKED_SCOPE1));
		Assert.False (PlayerPrefsX.GetBool (AppConstants.IS_LOCKED_GUN5) || PlayerPrefsX.GetBool (AppConstants.IS_LOCKED_SCOPE2));
		Assert.Equal (1, PlayerPrefs.GetInt (AppConstants.LEVEL));
		// Values changed after the first start must survive a second start, which shows the
		// defaults are written only once.
		PlayerPrefs.SetInt (AppConstants.LEVEL, 4);
		PlayerPrefs.SetInt (AppConstants.INTERSTITIAL_AD, 3);
		PlayerPrefsX.SetBool (AppConstants.IS_LOCKED_SCOPE2, true);
		Start (1);
		Assert.Equal (4, PlayerPrefs.GetInt (AppConstants.LEVEL));
		Assert.Equal (3, PlayerPrefs.GetInt (AppConstants.INTERSTITIAL_AD));
		Assert.True (PlayerPrefsX.GetBool (AppConstants.IS_LOCKED_SCOPE2));
	}

	[Fact]
	public void TheUpdateKeepsProgressAndZeroesTheInterstitialAdCount () {
		// Preferences as an earlier install leaves them: the first-time flag is set and progress
		// is saved.
		PlayerPrefsX.SetBool (AppConstants.IS_FIRST_TIME, true);
		PlayerPrefsX.SetBool (AppConstants.IS_LOCKED_GUN2, true);
		PlayerPrefs.SetInt (AppConstants.LEVEL_STARS + 10, 6);
		PlayerPrefs.SetInt (AppConstants.INTERSTITIAL_AD, 5);
		Start (1);
		Assert.True (PlayerPrefsX.GetBool (AppConstants.IS_LOCKED_GUN2));
		Assert.False (PlayerPrefsX.GetBool (AppConstants.IS_LOCKED_GUN1));
		Assert.Equal (6, PlayerPrefs.GetInt (AppConstants.LEVEL_STARS + 10));
		Assert.Equal (0, PlayerPrefs.GetInt (AppConstants.INTERSTITIAL_AD));
		Assert.True (PlayerPrefsX.GetBool (AppConstants.IS_UPDATED_1_4));
	}

	[Fact]
	public void LevelThreeShowsGameOverOnceOneEnemyIsLeft () {
		Start (3);
		// Leaves two enemies, so the screen stays on game play; the next kill leaves one and
		// brings up game over.
		while (Current.RemainingEnemies > 2)
			Scene.Kill (Current);
		Run (0.2f);
		Assert.True (Shown (SCREEN_NAME.GAME_PLAY));
		Scene.Kill (Current);
		Run (0.2f);
		Assert.True (Shown (SCREEN_NAME.GAME_OVER));
	}
}
