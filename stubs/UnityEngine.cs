// Unity engine stand-in (not Unity): the objects, components and behaviours that the scripts use, run
// frame by frame. Engine is the engine's own part and no Unity API: Tick runs one frame, Reset clears
// the scene for a test, SetField sets a [SerializeField] field by name as Unity's scene loader does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class SerializeFieldAttribute : Attribute { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int> ();

		/// <summary>
		/// Values live only in this dictionary while the process runs, and Engine.Reset empties it,
		/// unlike Unity, which writes PlayerPrefs to disk so they outlast a restart; an unset key
		/// reads 0 in both.
		/// </summary>
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static int GetInt (string key) { int value; ints.TryGetValue (key, out value); return value; }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double yieldedAt, resumeAt;
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return a ? ReferenceEquals (a, b) : !b; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return this == o as Object; }
		public override int GetHashCode () { return base.GetHashCode (); }

		public static void Destroy (Object obj, float t = 0)
		{
			Engine.Later (t, () => { if (obj) obj.Kill (); });
		}

		/// <summary>
		/// Only the object itself is copied here: its children are not, and component fields that
		/// point at the source's objects still point there. Unity, by contrast, clones the whole
		/// hierarchy and redirects such references to the copies.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original, copy = new GameObject (source.name);
			copy.tag = source.tag;
			copy.SetActive (false);
			copy.Add (source.transform.GetType ());
			foreach (Component c in source.components.Where (c => !(c is Transform))) {
				Component clone = (Component)c.MemberwiseClone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour)
					((MonoBehaviour)clone).awoken = ((MonoBehaviour)clone).started = false;
				copy.components.Add (clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			copy.SetActive (source.activeSelf);
			return copy;
		}

		internal virtual void Kill () { destroyed = true; }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		internal override void Kill ()
		{
			base.Kill ();
			gameObject.components.Remove (this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.Start (this, routine); }

		public void Invoke (string methodName, float time)
		{
			Engine.Later (time, () => { if (this) Call (methodName); });
		}

		// Awake, Start, Update and messages are found by name, public or not.
		internal bool Call (string method, params object[] args)
		{
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : args, null);
			return true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool activeSelf = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.objects.Add (this);
		}

		// Active only while its parents are.
		public bool active { get { return activeSelf && (!transform.parent || transform.parent.gameObject.active); } }

		public T AddComponent<T> () where T : Component { return (T)Add (typeof (T)); }

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		/// <summary>
		/// Only Awake is run here, the first time the object is active; OnEnable and OnDisable are
		/// never called, unlike Unity, which calls them on each activation and deactivation.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
			Wake ();
		}

		public void SendMessage (string methodName, SendMessageOptions options) { Send (methodName, new object[0], options); }

		public void SendMessage (string methodName, object value, SendMessageOptions options) { Send (methodName, new[] { value }, options); }

		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.objects.FirstOrDefault (o => o.tag == tag && o.active);
		}

		internal Component Add (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			// A RectTransform takes the place of the Transform.
			if (c is Transform) {
				components.Remove (transform);
				transform = (Transform)c;
			}
			components.Add (c);
			Wake ();
			return c;
		}

		void Send (string methodName, object[] args, SendMessageOptions options)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				received |= b.Call (methodName, args);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		// Awake runs once, when the behaviour is first on an active object.
		void Wake ()
		{
			if (!active)
				return;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				if (!b.awoken) {
					b.awoken = true;
					b.Call ("Awake");
				}
			foreach (Transform child in transform.children.ToList ())
				child.gameObject.Wake ();
		}

		internal override void Kill ()
		{
			base.Kill ();
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform child in transform.children.ToList ())
				child.gameObject.Kill ();
			if (transform.parent)
				transform.parent.children.Remove (transform);
			Engine.objects.Remove (this);
		}
	}

	// position and rotation compose the parent's; Rotate and Translate work in the object's own axes.
	public class Transform : Component
	{
		internal Transform parent;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Scale plays no part: localScale never enters the world position, unlike Unity, where a
		/// parent's scale stretches its children's offsets.
		/// </summary>
		public Vector3 position {
			get { return parent ? parent.position + parent.rotation * localPosition : localPosition; }
			set { localPosition = parent ? parent.rotation.Inverse () * (value - parent.position) : value; }
		}

		public Quaternion rotation {
			get { return parent ? parent.rotation * localRotation : localRotation; }
			set { localRotation = parent ? parent.rotation.Inverse () * value : value; }
		}

		public Vector3 eulerAngles { set { rotation = Quaternion.Euler (value); } }
		public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public int childCount { get { return children.Count; } }

		public void Rotate (Vector3 eulers) { localRotation = localRotation * Quaternion.Euler (eulers); }

		public void Rotate (float x, float y, float z) { Rotate (new Vector3 (x, y, z)); }

		public void Translate (Vector3 translation) { position = position + rotation * translation; }

		// Turns forward to the target, keeping the world's up.
		public void LookAt (Transform target)
		{
			if (!target)
				return;
			Vector3 d = target.position - position;
			rotation = Quaternion.Euler ((float)(-Math.Asin (d.y / d.magnitude) * 180 / Math.PI), (float)(Math.Atan2 (d.x, d.z) * 180 / Math.PI), 0);
		}

		/// <summary>
		/// Only a direct child is matched, by its whole name; Unity's Transform.Find also takes a
		/// path through the hierarchy.
		/// </summary>
		public Transform Find (string name) { return children.FirstOrDefault (c => c.gameObject.name == name); }

		// The world position and rotation stay as they were.
		public void SetParent (Transform newParent)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			if (parent)
				parent.children.Remove (this);
			parent = newParent;
			if (parent)
				parent.children.Add (this);
			position = p;
			rotation = r;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition {
			get { return localPosition; }
			set { localPosition = new Vector3 (value.x, value.y, localPosition.z); }
		}
	}

	public class Camera : Behaviour
	{
		// The camera on the object tagged "MainCamera".
		public static Camera main {
			get {
				GameObject o = GameObject.FindGameObjectWithTag ("MainCamera");
				return o ? o.GetComponent<Camera> () : null;
			}
		}
	}

	public class Animator : Behaviour { }

	public class AudioSource : Behaviour { }

	public class Sprite : Object { }

	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		static List<Coroutine> coroutines = new List<Coroutine> ();
		static List<(double at, Action run)> later = new List<(double at, Action run)> ();
		static double now;

		// Runs one frame of step seconds: Start where due, Update, coroutines, then what Invoke and
		// Destroy left for this time.
		public static void Tick (float step)
		{
			now += step;
			Time.deltaTime = step;
			List<MonoBehaviour> behaviours = objects.Where (o => o.active).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour b in behaviours)
				if (Running (b) && !b.started) {
					b.started = true;
					b.Call ("Start");
				}
			foreach (MonoBehaviour b in behaviours)
				if (Running (b) && b.started)
					b.Call ("Update");
			// A coroutine stops here only when its owner is destroyed and runs on while the
			// owner's object is inactive, unlike Unity, which stops an object's coroutines when it
			// is deactivated.
			foreach (Coroutine c in coroutines.ToList ())
				if (!c.owner || (now > c.yieldedAt && now >= c.resumeAt - 1e-6 && !Step (c)))
					coroutines.Remove (c);
			(double at, Action run) due;
			while ((due = later.FirstOrDefault (a => a.at <= now + 1e-6)).run != null) {
				later.Remove (due);
				due.run ();
			}
		}

		public static void Reset ()
		{
			foreach (GameObject o in objects.ToList ())
				o.Kill ();
			coroutines.Clear ();
			later.Clear ();
			PlayerPrefs.ints.Clear ();
			now = 0;
			Time.deltaTime = 0;
		}

		public static void SetField (Object target, string field, object value)
		{
			FieldInfo f = target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			f.SetValue (target, f.FieldType.IsEnum ? Enum.Parse (f.FieldType, value.ToString ()) : value);
		}

		internal static void Later (float seconds, Action run) { later.Add ((now + seconds, run)); }

		internal static Coroutine Start (MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			if (Step (c))
				coroutines.Add (c);
			return c;
		}

		// Runs the coroutine to its next yield; false once it has ended.
		static bool Step (Coroutine c)
		{
			if (!c.routine.MoveNext ())
				return false;
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.yieldedAt = now;
			c.resumeAt = now + (wait == null ? 0 : wait.seconds);
			return true;
		}

		static bool Running (MonoBehaviour b) { return b && b.enabled && b.gameObject.active; }
	}
}
