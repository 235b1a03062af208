/*
 * Moves, rotates or scales this object's RectTransform between two Vector3 values, with an
 * optional start delay. Start invokes StartTween after delay seconds, iTween.ValueTo then feeds
 * each interpolated Vector3 to UpdateToValue, and Tween_CallBack forwards callBackMessageName to
 * callBackTargetObject when the tween ends. Automatic destruction here removes the whole
 * GameObject, not just the tween.
 */
using UnityEngine;
	
	
public class BasicTweenUI : MonoBehaviour {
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
	private float delay ;
	
	[SerializeField]
	private bool startOnAwake = true;
	
	[SerializeField]
	private bool destroyAutomatically;
	
	[SerializeField]
	private float destructionTime = 5f;
	#endregion
	
	#region Private Fields
	private iTween tweenBehaviour;

	#endregion
	// Use this for initialization
	void Start () {
		
		if (startOnAwake)
			Invoke ("StartTween",delay);
		
		// The destruction countdown starts at Start, not when the delayed tween begins: with delay
		// 2 and destructionTime 5 the object is destroyed 3 seconds into the tween.
		if (destroyAutomatically) 
			Destroy (gameObject, destructionTime);
	}
	

	
	/// <summary>
	/// Starts the tween operation with given values and type.
	/// </summary>
	public void StartTween () {
		tweenBehaviour = iTween.ValueTo (gameObject, iTween.Hash ("from", fromValue, "to", toValue, "time", tweeningTime, "easetype", easeType, "onUpdate", "UpdateToValue",
		                                                          "looptype", loopType, "oncomplete", "Tween_CallBack", "oncompletetarget", gameObject));
	}
	
	public void UpdateToValue (Vector3 newValue) {
		switch (tweenType) {
		case TWEEN_TYPE.TRANSLATE:
			// Local translation writes anchoredPosition, a Vector2, so the z of newValue is
			// dropped; world translation keeps all three components.
			if (isLocal) 
				GetComponent<RectTransform>().anchoredPosition = newValue;
			else 
				GetComponent<RectTransform>().position = newValue;
			break;
		case TWEEN_TYPE.ROTATE:
			if (isLocal) 
				GetComponent<RectTransform>().localEulerAngles = newValue;
			else 
				GetComponent<RectTransform>().eulerAngles = newValue;
			
			break;
		case TWEEN_TYPE.SCALE:
			GetComponent<RectTransform>().localScale = newValue;
			break;
		}
	}
	
	public void Tween_CallBack () {
		if (callBackTargetObject != null) {
			callBackTargetObject.SendMessage (callBackMessageName, SendMessageOptions.DontRequireReceiver);
		}
	}
}
