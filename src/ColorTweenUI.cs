/*
 * Tweens the color of the Image on this object from fromValue to toValue with iTween.ValueTo,
 * which passes each interpolated Color, alpha included, to UpdateToColor; when the tween ends
 * Tween_CallBack sends callBackMessageName to callBackTargetObject if one is set.
 */
using UnityEngine;

public class ColorTweenUI : MonoBehaviour {
	
	[SerializeField]
	private string callBackMessageName = string.Empty;
	
	
	[SerializeField]
	private Color toValue = new Color( 1f, 1f, 1f,1f);
	
	[SerializeField]
	private Color fromValue = new Color( 1f, 1f, 1f,1f);
	
	[SerializeField]
	private iTween.EaseType easeType = iTween.EaseType.linear;
	
	[SerializeField]
	private iTween.LoopType loopType;
	
	[SerializeField]
	private float tweeningTime = 0.5f;
	
	[SerializeField]
	private GameObject callBackTargetObject;
	
	[SerializeField]
	private bool startOnAwake = true;
	
	[SerializeField]
	private bool destroyAutomatically;
	
	[SerializeField]
	private float destructionTime = 5f;
	private iTween tweenBehaviour;
	
	// Use this for initialization
	void Start () 
	{
		if (startOnAwake)
		{
			StartTween ();
		}
		// This runs after StartTween in the same Start, so the timed Destroy targets the iTween
		// component just created and leaves the GameObject and its last color in place.
		if (destroyAutomatically) 
		{
			Destroy (tweenBehaviour, destructionTime);
		}
	}
	public void StartTween () 
	{
		tweenBehaviour = iTween.ValueTo (gameObject, iTween.Hash ("from", fromValue, "to", toValue, "time", tweeningTime, "easetype", easeType, "onUpdate", "UpdateToColor",
		                                                          "looptype", loopType, "oncomplete", "Tween_CallBack", "oncompletetarget", gameObject));
	}
	
	public void UpdateToColor(Color newColor) {
		GetComponent<UnityEngine.UI.Image>().color = newColor;
		
		
	}
	
	
	public void Tween_CallBack () 
	{
		if (callBackTargetObject != null) 
		{
			
			callBackTargetObject.SendMessage (callBackMessageName, SendMessageOptions.DontRequireReceiver);
			
		}
	}
}
