using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The round, through the scene as the start loads it.
public class RoundTests : IDisposable {

	public RoundTests () {
		Engine.Reset ();
		ConsoliAds.onRewardedVideoAdCompletedEvent = null;
	}

	public void Dispose () { Engine.Reset (); }

	static GameManager Game { get { return Singleton<GameManager>.Instance; } }

	static void Run (float seconds) {
		for (int i = 0; i < Math.Round (seconds * 10); i++)
			Engine.Tick (0.1f);
	}

	static bool Shown (SCREEN_NAME screen) { return GameManager.UI.screens[(int)screen].active; }

	[Fact]
	public void R1_StartingALevelShowsItWithThePlayerAtItsSpawnPointAndItsTime () {
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		Scene.Load (2, 1);
		Run (0.1f);
		Level level = GameManager.CONTROLLER.levels[1];
		Assert.True (level.gameObject.active);
		Assert.False (GameManager.CONTROLLER.levels[0].gameObject.active);
		Assert.Equal (level.playerSpawningPoint.position.ToString (), GameManager.player.transform.position.ToString ());
		Assert.Equal (level.playerSpawningPoint.forward.ToString (), GameManager.player.transform.forward.ToString ());
		Assert.Equal (90f, GameManager.TIMER.RemainingTime);
		Assert.True (Shown (SCREEN_NAME.GAME_PLAY));
		Assert.False (Shown (SCREEN_NAME.SELECTION_MENU) || Shown (SCREEN_NAME.GAME_OVER) || Shown (SCREEN_NAME.LEVEL_COMPLETE));
		Assert.Contains ("CurrentLevel2", log.ToString ());
		Run (1);
		Assert.Equal (89f, GameManager.TIMER.RemainingTime);
	}
}
