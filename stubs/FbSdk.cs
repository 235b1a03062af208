// Facebook analytics SDK, a plain stand-in: an event is written to Debug.Log and sent nowhere.
using UnityEngine;

public class FbSdk {

	public static void LogEventOnFB (string eventName, string parameterName, string value) {
		Debug.Log ("FB event " + eventName + ": " + parameterName + " = " + value);
	}
}
