/*
 * Shakes the main camera's rotation for half a second using iTween.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void ShakeCamera ()
	{
		iTween.ShakeRotation (Camera.main.gameObject, iTween.Hash ("x", 3, "y", 5, "time", .5f));

	}
}
