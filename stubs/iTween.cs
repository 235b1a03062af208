// iTween replacement (not the iTween library), written from its callers: ValueTo sends a value going
// from "from" to "to" (Vector3 or Color) to the "onupdate" method each frame, with the loop types;
// ShakeRotation shakes an object's rotation, fading out, then puts it back. Only the linear ease.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear }

	public enum LoopType { none, loop, pingPong }

	private static readonly System.Random random = new System.Random ();

	private Hashtable args;
	private float elapsed;
	private bool backwards;
	private bool isShake;
	private Quaternion shakeStart;

	public static Hashtable Hash (params object[] pairs) {
		Hashtable table = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < pairs.Length; i += 2)
			table[pairs[i]] = pairs[i + 1];
		return table;
	}

	public static iTween ValueTo (GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween> ();
		tween.args = args;
		return tween;
	}

	public static void ShakeRotation (GameObject target, Hashtable args) {
		iTween tween = ValueTo (target, args);
		tween.isShake = true;
		tween.shakeStart = target.transform.localRotation;
	}

	private float Number (string key) {
		return args.ContainsKey (key) ? Convert.ToSingle (args[key]) : 0f;
	}

	void Update () {
		elapsed += Time.deltaTime;
		// A missing "time" ends the tween on its first frame here, while iTween falls back to one
		// second; "delay" and "easetype" are never read, where iTween waits out the delay and
		// eases.
		float time = Number ("time");
		float t = Math.Min (elapsed / time, 1f);
		if (isShake) {
			float fade = 1f - t;
			transform.localRotation = shakeStart * Quaternion.Euler (Shake ("x") * fade, Shake ("y") * fade, Shake ("z") * fade);
			if (t >= 1f)
				Destroy (this);
			return;
		}
		gameObject.SendMessage ((string)args["onupdate"], Value (backwards ? 1f - t : t), SendMessageOptions.DontRequireReceiver);
		if (t < 1f)
			return;
		LoopType loopType = args.ContainsKey ("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		if (loopType == LoopType.none) {
			GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
			target.SendMessage ((string)args["oncomplete"], SendMessageOptions.DontRequireReceiver);
			Destroy (this);
			return;
		}
		elapsed -= time;
		if (loopType == LoopType.pingPong)
			backwards = !backwards;
	}

	private float Shake (string axis) {
		return Number (axis) * (float)(random.NextDouble () * 2 - 1);
	}

	private object Value (float t) {
		if (args["from"] is Color) {
			Color a = (Color)args["from"], b = (Color)args["to"];
			return new Color (a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
		Vector3 from = (Vector3)args["from"];
		return from + ((Vector3)args["to"] - from) * t;
	}
}
