using UnityEngine;

public class BasicTransformation : MonoBehaviour {

	#region Private Enumarations
	
	private enum DIRECTION{
		FORWARD	,
		RIGHT	,
		UP
	}
	
	
	private enum TRANSFORMATION_TYPE{
		ROTATION,
		TRANSLATION
	}
	
	#endregion
	
	#region Serialize Fields
	
	[SerializeField]
	private DIRECTION direction;
	
	[SerializeField]
	private TRANSFORMATION_TYPE type = TRANSFORMATION_TYPE.TRANSLATION;
	
	[SerializeField]
	private float speed = 1f;
	
	#endregion
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
		// Rotation and translation both scale by Time.deltaTime, so speed is per second (degrees
		// for rotation, units for translation), independent of frame rate.
		if (type == TRANSFORMATION_TYPE.ROTATION) {
			switch (direction){
			case DIRECTION.FORWARD:
				// Rotate and Translate default to local space, so the object's own axes are
				// Vector3.forward, up and right, whatever its rotation.
				transform.Rotate (Vector3.forward * Time.deltaTime * speed);
				break;
			case DIRECTION.UP:
				transform.Rotate (Vector3.up * Time.deltaTime * speed);
				break;
			case DIRECTION.RIGHT:
				transform.Rotate (Vector3.right * Time.deltaTime * speed);
				break;
			}
		}else if (type == TRANSFORMATION_TYPE.TRANSLATION){
			switch (direction){
			case DIRECTION.FORWARD:
				transform.Translate(Vector3.forward * Time.deltaTime * speed);
				break;
			case DIRECTION.UP:
				transform.Translate(Vector3.up * Time.deltaTime * speed);
				break;
			case DIRECTION.RIGHT:
				transform.Translate(Vector3.right * Time.deltaTime * speed);
				break;
			}
		}
	
	}
}
