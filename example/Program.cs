// The start: the engine's part. It loads the game scene, runs frames of 0.1 s, kills an enemy every
// SECONDS_PER_KILL seconds and prints each screen as it shows. The first game over is revived with a
// rewarded video; the run ends at SUCCESS or at a second GAME_OVER.
// dotnet run --project example -- [LEVEL [SECONDS_PER_KILL [MODE]]]
using System;
using System.Globalization;
using UnityEngine;

public static class Program {

	public static void Main (string[] args) {
		int level = args.Length > 0 ? int.Parse (args[0]) : 1;
		float secondsPerKill = args.Length > 1 ? float.Parse (args[1], CultureInfo.InvariantCulture) : 5;
		int mode = args.Length > 2 ? int.Parse (args[2]) : 1;
		Scene.Load (level, mode);
		GameManager game = Singleton<GameManager>.Instance;
		Level current = GameManager.CONTROLLER.levels[level - 1];
		GameObject shown = null;
		int gameOvers = 0, ticks = 0;
		while (true) {
			Engine.Tick (0.1f);
			float seconds = ++ticks / 10f;
			if (current.RemainingEnemies > 0 && ticks % (int)Math.Round (secondsPerKill * 10) == 0) {
				Scene.Kill (current);
				Console.WriteLine ("{0,6:F1} s  an enemy falls, {1} left", seconds, current.RemainingEnemies);
			}
			GameObject screen = Array.Find (GameManager.UI.screens, s => s.active);
			if (screen != shown) {
				shown = screen;
				Console.WriteLine ("{0,6:F1} s  screen {1}, timer {2}", seconds, screen.name, GameManager.TIMER.GUITimer.text ?? "--:--");
			}
			if (game.gameStatus == GAME_STATUS.GAME_OVER && ++gameOvers == 1) {
				Console.WriteLine ("{0,6:F1} s  a rewarded video is watched", seconds);
				ConsoliAds.ShowRewardedVideo ();
			}
			if (game.gameStatus == GAME_STATUS.SUCCESS || gameOvers == 2)
				break;
		}
		Console.WriteLine ("status {0}, stars {1}, seconds left {2}", game.gameStatus, game.levelStars, game.levelRemainingTime);
	}
}
