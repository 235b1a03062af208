/*
 * Animates this object's position, rotation or scale from fromValue to toValue with
 * iTween.ValueTo, which hands each interpolated Vector3 to UpdateToValue until the tween ends. On
 * completion StartTween_CallBack forwards callBackMessageName to callBackTargetObject, if one is
 * set. Start can begin the tween at once and schedule AutomaticallyDestroy, which removes only the
 * iTween component and leaves the object where the last step put it.
 */
using UnityEngine;

public class BasicTween : MonoBehaviour {
	#region Private Enumerations
	
	private enum TWEEN_TYPE {
		TRANSLATE,
		ROTATE,
		SCALE
	}
	#endregion
	
	#region Serialize Fileds
	
	[SerializeField]
	private Vector3 toValue = new Vector3 (0f, 0f, 0f);
	
	[SerializeField]
	private Vector3 fromValue = new Vector3 (0f, 0f, 0f);
	
	[SerializeField]
	private TWEEN_TYPE tweenType;
	
	[SerializeField]
	private iTween.EaseType easeType = iTween.EaseType.linear;
	
	[SerializeField]
	private iTween.LoopType loopType;
	
	[SerializeField]
	private float tweeningTime = 0.5f;
	
	[SerializeField]
	private string callBackMessageName = string.Empty;
	
	[SerializeField]
	private bool isLocal;
	
	[SerializeField]
	private GameObject callBackTargetObject;
	
	[SerializeField]
	private bool startOnAwake = true;
	
	[SerializeField]
	private bool destroyAutomatically;
	
	[SerializeField]
	private float destructionTime = 5f;
	
	#endregion
	
	#region Private Fields
	/// <summary>
	/// Holds the iTween component from the last StartTween call; it stays null if the tween was
	/// never started, and AutomaticallyDestroy then does nothing.
	/// </summary>
	private iTween tweenBehaviour;
	
	
	#endregion

	// Use this for initialization
	void Start () {
		
		if (startOnAwake)
			StartTween ();
		
		if (destroyAutomatically) 
			Invoke("AutomaticallyDestroy", destructionTime);
		

	}
	
	
	
	private void AutomaticallyDestroy (){
		if (tweenBehaviour != null) {
			
			Destroy(tweenBehaviour);
			
		}
		
	}
	
	
	
	/// <summary>
	/// Starts the tween operation with given values and type.
	/// </summary>
	public void StartTween () {
		// iTween calls UpdateToValue by name each step and sends "StartTween_CallBack" on completion;
		// renaming either method silently breaks the link because delivery is by message name.
		tweenBehaviour = iTween.ValueTo (gameObject, iTween.Hash ("from", fromValue, "to", toValue, "time", tweeningTime, "easetype", easeType, "onUpdate", "UpdateToValue",
		                                                          "looptype", loopType, "oncomplete", "StartTween_CallBack", "oncompletetarget", gameObject));
	}
	
	public void UpdateToValue (Vector3 newValue) {
		// Rotation is written as Euler angles each step, so tweening from (0,0,0) to (0,360,0)
		// turns one full revolution instead of collapsing to no rotation.
		switch (tweenType) {
		case TWEEN_TYPE.TRANSLATE:
			if (isLocal) 
				transform.localPosition = newValue;
			else 
				transform.position = newValue;
			break;
		case TWEEN_TYPE.ROTATE:
			if (isLocal) 
				transform.localEulerAngles = newValue;
			else 
				transform.eulerAngles = newValue;
			
			break;
		// Scale ignores isLocal because only localScale can be assigned.
		case TWEEN_TYPE.SCALE:
			transform.localScale = newValue;
			break;
		}
	}
	
	public void StartTween_CallBack () {
		if (callBackTargetObject != null) {
			callBackTargetObject.SendMessage (callBackMessageName, SendMessageOptions.DontRequireReceiver);
		}
	}
}
