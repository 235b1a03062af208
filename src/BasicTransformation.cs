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
				// Rotate and Translate default to local space, so passing the world-space
				// transform axis is reinterpreted as a local vector; on a rotated object the
				// motion is not along the named axis.
				transform.Rotate (transform.forward * Time.deltaTime * speed);
				break;
			case DIRECTION.UP:
				transform.Rotate (transform.up * Time.deltaTime * speed);
				break;
			case DIRECTION.RIGHT:
				transform.Rotate (transform.right * Time.deltaTime * speed);
				break;
			}
		}else if (type == TRANSFORMATION_TYPE.TRANSLATION){
			switch (direction){
			case DIRECTION.FORWARD:
				transform.Translate(transform.forward * Time.deltaTime * speed);
				break;
			case DIRECTION.UP:
				transform.Translate(transform.up * Time.deltaTime * speed);
				break;
			case DIRECTION.RIGHT:
				transform.Translate(transform.right * Time.deltaTime * speed);
				break;
			}
		}
	
	}
}
