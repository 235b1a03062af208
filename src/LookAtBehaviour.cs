using UnityEngine;

public class LookAtBehaviour : MonoBehaviour {
	
	

// Use this for initialization

	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Target has no inspector field, so it must be set from code; a null target leaves the
		// rotation unchanged.
		transform.LookAt (Target);
	
	}
	
	public Transform Target{get;set;}
}
