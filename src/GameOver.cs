using UnityEngine;

public class GameOver : MonoBehaviour {

	/// <summary>
	/// A rewarded video watched at game over revives the player.
	/// </summary>
	public void OnRewardedVideoAdCompletedGameOver ()
	{
		Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.GAME_PLAY;
		GameManager.CONTROLLER.ResumeAfterGameOver ();
	}
}
