using UnityEngine;

public class StopAnim : MonoBehaviour {
	
	public GameObject Enemy;
	
	
	// Update is called once per frame
	void Update () 
	{ 
		// Once the linked enemy is inactive, the animation freezes and this object is removed five
		// seconds later.
		if (gameObject.GetComponent<Animator>() && Enemy && !Enemy.active) 
		{
			
			GetComponent<Animator>().enabled = false;
			Destroy(gameObject, 5);
		}
	}
}
