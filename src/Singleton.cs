using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	private static T instance;

	/// <summary>
	/// The object that woke first; made on a new GameObject when there is none.
	/// </summary>
	public static T Instance {
		get {
			if (instance == null)
				instance = new GameObject (typeof(T).Name).AddComponent<T> ();
			return instance;
		}
	}

	public virtual void Awake () {
		if (instance == null)
			instance = this as T;
	}
}
