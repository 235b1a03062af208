/*
 * Runs a level against the shared GameManager state: Start resets the per-level results, activates
 * the level chosen by currentLevel, places the player and starts the Timer countdown, with the
 * time cut by the selected mode. CompleteLevel and GameOver are coroutines started by Level and
 * Timer; each waits two seconds, disables player input and acts only if the status is still
 * GAME_PLAY, so whichever changes the status first decides the outcome. ResumeAfterGameOver
 * restarts the countdown with a quarter of the level time.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour 
{

	/// <summary>
	/// Levels container array 
	/// </summary>
	public Level[] levels;
		

		// Use this for initialization
		void Awake () 
		{
		// Registered in Awake so Level and Timer can reach this controller through
		// GameManager.CONTROLLER.
		GameManager.CONTROLLER = this;
		}


		// Use this for initialization
		void Start () 
		{
		Singleton<GameManager>.Instance.isReadyToFinish = false;
		Singleton<GameManager>.Instance.levelStars = 0;
		Singleton<GameManager>.Instance.levelRemainingTime = 0;
		GameManager.UI.Show (SCREEN_NAME.GAME_PLAY);
		if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY && Singleton<GameManager>.Instance.GameMode == GAME_MODE.LEVELS) 
			{
				// currentLevel is 1-based, so level 1 is levels[0].
				levels[Singleton<GameManager>.Instance.currentLevel - 1].gameObject.SetActive(true);
			 	GameManager.player.transform.position = levels[Singleton<GameManager>.Instance.currentLevel - 1].playerSpawningPoint.position;
			 	GameManager.player.transform.rotation = levels[Singleton<GameManager>.Instance.currentLevel - 1].playerSpawningPoint.rotation;

                // Sets the full level time, then the mode cuts it before the countdown coroutine starts.
                GameManager.TIMER.RemainingTime = levels[Singleton<GameManager>.Instance.currentLevel -1].LevelTime;
			// Mode 2 removes half the time and mode 3 a third: with LevelTime 120 they leave 60
			// and 80 seconds; mode 1 and any other value keep all 120.
			switch(Singleton<GameManager>.Instance.mode)
			{

			case 1:
				GameManager.TIMER.RemainingTime = GameManager.TIMER.RemainingTime;
				break;

			case 2:
				GameManager.TIMER.RemainingTime -=  (GameManager.TIMER.RemainingTime/2);
				break;


			case 3:
				GameManager.TIMER.RemainingTime -=  (GameManager.TIMER.RemainingTime/3);
				break;
			}

				StartCoroutine(GameManager.TIMER.StartTime());

			// Logs an analytics event whose label is the level number appended to the text, e.g.
			// CurrentLevel3.
			FbSdk.LogEventOnFB("Playing", "Level", "CurrentLevel"+Singleton<GameManager>.Instance.currentLevel);
			}
		}
	 
		/// <summary>
		/// Invoked when every enemy from current level is Dead!
		/// Level is Complete
		/// </summary>
		public IEnumerator CompleteLevel ()
		{
		yield return new WaitForSeconds(2);
                GameManager.player.GetComponent<FPSInputControllerMobile>().enabled = false;

            if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY) 
			{

			// Stars come from remaining time as a percent of the full LevelTime, not the
			// mode-reduced time, with strict thresholds: 65 of 100 seconds is 65% and gives 7
			// stars, exactly 70% also gives 7, and 10% or less gives 1.
			if(GameManager.TIMER.RemainingTime / levels[Singleton<GameManager>.Instance.currentLevel -1].LevelTime * 100.0f > 70)
				Singleton<GameManager>.Instance.levelStars = 8;
		
			else if(GameManager.TIMER.RemainingTime / levels[Singleton<GameManager>.Instance.currentLevel -1].LevelTime * 100.0f  > 60)
				Singleton<GameManager>.Instance.levelStars = 7;
		
			else if(GameManager.TIMER.RemainingTime / levels[Singleton<GameManager>.Instance.currentLevel -1].LevelTime * 100.0f  > 50)
				Singleton<GameManager>.Instance.levelStars = 6;
	
			else if(GameManager.TIMER.RemainingTime / levels[Singleton<GameManager>.Instance.currentLevel -1].LevelTime * 100.0f  > 40)
				Singleton<GameManager>.Instance.levelStars = 5;
		
			else if(GameManager.TIMER.RemainingTime / levels[Singleton<GameManager>.Instance.currentLevel -1].LevelTime * 100.0f  > 30)
				Singleton<GameManager>.Instance.levelStars = 4;
			
			else if(GameManager.TIMER.RemainingTime / levels[Singleton<GameManager>.Instance.currentLevel -1].LevelTime * 100.0f  > 20)
				Singleton<GameManager>.Instance.levelStars = 3;
			
			else if(GameManager.TIMER.RemainingTime / levels[Singleton<GameManager>.Instance.currentLevel -1].LevelTime * 100.0f  > 10)
				Singleton<GameManager>.Instance.levelStars = 2;
			
			else
				Singleton<GameManager>.Instance.levelStars = 1;


			
			 Singleton<GameManager>.Instance.levelRemainingTime = (int)GameManager.TIMER.RemainingTime;
			 Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.SUCCESS;
			GameManager.UI.Show(SCREEN_NAME.LEVEL_COMPLETE);
			}
		}
		
		/// <summary>
		/// Gameover this instance.
		/// </summary>
		public IEnumerator GameOver ()
		{
		yield return new WaitForSeconds(2);
                GameManager.player.GetComponent<FPSInputControllerMobile>().enabled = false;

            if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY) 
			{

			Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.GAME_OVER;

			GameManager.UI.Show(SCREEN_NAME.GAME_OVER);



			}

		}

	public void ResumeAfterGameOver()
	{
		// A resume grants a quarter of the full level time, e.g. 30 seconds for LevelTime 120.
		GameManager.TIMER.RemainingTime = GameManager.CONTROLLER.levels[Singleton<GameManager>.Instance.currentLevel -1].LevelTime * 0.25f;


		StartCoroutine(GameManager.TIMER.StartTime());

						GameManager.UI.Show (SCREEN_NAME.GAME_PLAY);
		GameManager.player.GetComponent<FPSInputControllerMobile>().enabled = true;

	}

}
