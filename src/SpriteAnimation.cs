/*
 * Plays a sprite sequence on this object's Image from a coroutine, assuming frame 0 is already
 * shown: each step waits frameDuration, then shows the next sprite. Looping modes restart by
 * starting a fresh coroutine after each round.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SpriteAnimation : MonoBehaviour {
	
	private enum LoopType
	{
		none,
		loop,
		pingPong
	}
	
		[SerializeField]
		private Sprite[] sprites;
	
		[SerializeField]
		private float frameDuration;
	
		private Image ThisImage;
		
		[SerializeField]
		private LoopType loopType;
	
		[SerializeField]
		private bool isStartOnAwake = true;
	
		[SerializeField]
		private bool automaticDestroy;
	
		[SerializeField]
		private float destructionDelay = 5;
	
		// Use this for initialization
		void Awake () 
		{
			ThisImage = GetComponent<Image> ();
				
			
		}
		void Start ()
		{
			if (isStartOnAwake) 
			{
				
				StartCoroutine (StartAnimation ());
			}
			if (automaticDestroy) 
			{
				
				// Destroying only this component stops its coroutines and leaves the Image showing
				// its last sprite.
				Destroy (this, destructionDelay);
			}
		}
	
	
	
	
	
		public IEnumerator StartAnimation () 
		{
		switch (loopType) 
		{
		case LoopType.none:
			for (int i = 1; i < sprites.Length; i++) 
			{
				yield return new WaitForSeconds(frameDuration);
				ThisImage.sprite = sprites[i];
			}
			yield break;
		case LoopType.loop:
			for (int i = 1; i <= sprites.Length; i++) 
			{
				yield return new WaitForSeconds(frameDuration);
				ThisImage.sprite = sprites[i % sprites.Length];
			}
			// Frame 0 closes each round; looping restarts by spawning a new coroutine, which waits a
			// frame before frame 1.
			StartCoroutine(StartAnimation());
			break;
			case LoopType.pingPong:
			for (int i = 1; i < sprites.Length; i++) 
			{
				yield return new WaitForSeconds(frameDuration);
				ThisImage.sprite = sprites[i];
			}
			// The return pass starts one below the last frame so it is not shown twice: with 4
			// sprites a round shows 1, 2, 3, 2, 1, 0.
			for (int i = sprites.Length - 2; i >= 0; i--) 
			{
				yield return new WaitForSeconds(frameDuration);
				ThisImage.sprite = sprites[i];
			}
			StartCoroutine(StartAnimation());
			break;
		}
		
		
		
		
	}
}
