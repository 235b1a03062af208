// The game scene, built in code as Unity's scene loader would build it: objects made inactive, their
// components added, then activated, so each Awake finds its neighbours. Shared by the start and the tests.
using UnityEngine;
using UnityEngine.UI;

public static class Scene {

	public static readonly float[] LevelTimes = {60, 90, 120};
	public static readonly int[] LevelEnemies = {5, 6, 4};

	/// <summary>
	/// Loads the scene and, as the level menu would, sets the level, the mode and status GAME_PLAY.
	/// </summary>
	public static void Load (int level, int mode) {
		GameObject prefs = Make ("InitPreferences", null);
		prefs.AddComponent<InitPreferences> ();
		GameObject manager = Make ("GameManager", null);
		manager.AddComponent<GameManager> ();

		GameObject ui = Make ("UI", null);
		UIManager uiManager = ui.AddComponent<UIManager> ();
		uiManager.screens = new GameObject[4];
		foreach (SCREEN_NAME screen in new[] {SCREEN_NAME.SELECTION_MENU, SCREEN_NAME.GAME_PLAY, SCREEN_NAME.LEVEL_COMPLETE, SCREEN_NAME.GAME_OVER}) {
			uiManager.screens[(int)screen] = Make (screen.ToString (), ui.transform);
			uiManager.screens[(int)screen].SetActive (false);
		}
		uiManager.screens[(int)SCREEN_NAME.SELECTION_MENU].AddComponent<SelectionMenu> ();
		uiManager.screens[(int)SCREEN_NAME.GAME_OVER].AddComponent<GameOver> ();

		GameObject timer = Make ("Timer", null);
		timer.AddComponent<Text> ();
		timer.AddComponent<Timer> ();
		GameObject player = Make ("Player", null);
		player.AddComponent<FPSInputControllerMobile> ();
		player.AddComponent<Player> ();

		GameObject controller = Make ("GameController", null);
		GameController gameController = controller.AddComponent<GameController> ();
		gameController.levels = new Level[LevelTimes.Length];
		for (int i = 0; i < LevelTimes.Length; i++) {
			GameObject levelObject = Make ("Level" + (i + 1), controller.transform);
			levelObject.SetActive (false);
			Transform spawn = Make ("PlayerSpawningPoint", levelObject.transform).transform;
			spawn.position = new Vector3 (10 * (i + 1), 0, 5);
			spawn.rotation = Quaternion.Euler (0, 90 * (i + 1), 0);
			Transform enemies = Make ("Enemies", levelObject.transform).transform;
			for (int e = 1; e <= LevelEnemies[i]; e++)
				Make ("Enemy" + e, enemies);
			gameController.levels[i] = levelObject.AddComponent<Level> ();
			gameController.levels[i].LevelTime = LevelTimes[i];
		}

		foreach (GameObject root in new[] {prefs, manager, ui, timer, player, controller})
			root.SetActive (true);
		Singleton<GameManager>.Instance.currentLevel = level;
		Singleton<GameManager>.Instance.mode = mode;
		Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.GAME_PLAY;
	}

	/// <summary>
	/// An enemy of the level falls, as its death would make it: its object goes and one fewer remains.
	/// </summary>
	public static void Kill (Level level) {
		Object.Destroy (level.transform.Find ("Enemies").Find ("Enemy" + level.RemainingEnemies).gameObject);
		level.RemainingEnemies--;
	}

	private static GameObject Make (string name, Transform parent) {
		GameObject made = new GameObject (name);
		if (parent == null)
			made.SetActive (false);
		else
			made.transform.SetParent (parent);
		return made;
	}
}
