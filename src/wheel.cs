using UnityEngine;

public class wheel : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		// Spins about local x at 130 degrees per second.
		transform.Rotate(-130 * Time.deltaTime, 0, 0);
	}
}
