using UnityEngine;

public class lookat : MonoBehaviour {
	public Transform Target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// A null Target leaves the rotation unchanged.
		transform.LookAt (Target);
	
	}
}
