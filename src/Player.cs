using UnityEngine;

public class Player : MonoBehaviour {

	// Use this for initialization
	void Awake () 
	{
		// Registered in Awake so GameController.Start can move the player to the spawn point.
		GameManager.player = this;
	}
	

}
