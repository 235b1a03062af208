/*
 * Counts RemainingTime down once per second, unless paused, and shows it as minutes and seconds;
 * reaching zero during play starts the controller's GameOver.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class Timer : MonoBehaviour {

	// Use this for initialization
	void Awake () 
	{
		GameManager.TIMER = this;
		GUITimer = GetComponent<Text> ();
	}
	/// <summary>
	/// Gets or sets the remaining time.
	/// </summary>
	/// <value>The remaining time.</value>
	public float RemainingTime{get;set;}

	public IEnumerator StartTime()
	{
		    
		while(RemainingTime > 0.0f)
		{
			yield return new WaitForSeconds(1);
			if(!IsPause)
			{

				

				RemainingTime--;
							
			}
			var time = TimeSpan.FromSeconds(RemainingTime);
			var str = time.ToString ();
			// TimeSpan text is hh:mm:ss, so characters 3 to 7 give mm:ss: 95 seconds is 00:01:35
			// and shows 01:35.
			GUITimer.text = str.Substring (3, 5);
			
			if(RemainingTime <= 0 && Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
				StartCoroutine(GameManager.CONTROLLER.GameOver());
			
		}



	}



	public Text GUITimer {get;set;}
	public bool IsPause {get;set;}
}
