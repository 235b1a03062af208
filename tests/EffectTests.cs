/*
 * Builds each scene object by object, sets the scripts' serialized fields by name through
 * Engine.SetField, and lets simulated time pass through the helper shared with the round tests. It
 * then checks positions, rotations, colours, sprites, callbacks and removal. xUnit makes a new
 * instance for each test, so the constructor's Engine.Reset clears objects, coroutines, pending
 * calls and PlayerPrefs before every test. Enum fields such as the loop type are given as strings,
 * which SetField parses into the field's own enum. A Receiver counts callback messages, and Turned
 * gives objects a quarter turn so that their own axes and the world's differ.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Done is private, yet a tween's callback reaches it, because the engine looks message methods up
/// by name, public or not.
/// </summary>
public class Receiver : MonoBehaviour {
	public int calls;

	void Done () { calls++; }
}

// The effect scripts, each on an object of a scene built here, run frame by frame.
public class EffectTests {

	public EffectTests () { Engine.Reset (); }

	static void Run (float seconds) { RoundTests.Run (seconds); }

	/// <summary>
	/// Vectors are compared by a distance under 1e-3 instead of exact equality, since rotations
	/// built from float sines and cosines leave small errors. The failure message shows both
	/// vectors in two-decimal form.
	/// </summary>
	static void Near (Vector3 expected, Vector3 actual) {
		Assert.True ((expected - actual).magnitude < 1e-3f, expected + " is not " + actual);
	}

	/// <summary>
	/// A quarter turn about y makes the object's forward world +x and its right world −z, so a
	/// script that moved or turned along world axes instead of its own would miss the expected
	/// values.
	/// </summary>
	static GameObject Turned (string name) {
		GameObject made = new GameObject (name);
		made.transform.rotation = Quaternion.Euler (0, 90, 0);
		return made;
	}

	static T Tween<T> (GameObject on, Vector3 to, string loopType = "none") where T : MonoBehaviour {
		T tween = on.AddComponent<T> ();
		Engine.SetField (tween, "toValue", to);
		Engine.SetField (tween, "tweeningTime", 1f);
		Engine.SetField (tween, "loopType", loopType);
		return tween;
	}

	static Receiver CallBackTo (MonoBehaviour tween) {
		Receiver receiver = new GameObject ("receiver").AddComponent<Receiver> ();
		Engine.SetField (tween, "callBackTargetObject", receiver.gameObject);
		Engine.SetField (tween, "callBackMessageName", "Done");
		return receiver;
	}

	[Fact]
	public void BasicTransformationMovesAndTurnsAlongItsOwnAxis () {
		BasicTransformation mover = Turned ("mover").AddComponent<BasicTransformation> ();
		Engine.SetField (mover, "speed", 2f);
		BasicTransformation turner = Turned ("turner").AddComponent<BasicTransformation> ();
		Engine.SetField (turner, "type", "ROTATION");
		Engine.SetField (turner, "speed", 90f);
		Run (1);
		// Speed 2 for one second carries the mover 2 along its own forward, world +x, giving (2,
		// 0, 0). The turner keeps its forward on +x while its up goes to +z, a quarter turn about
		// the axis it faces.
		Near (new Vector3 (2, 0, 0), mover.transform.position);
		Near (Vector3.right, turner.transform.forward);
		Near (new Vector3 (0, 0, 1), turner.transform.up);
	}

	[Theory]
	[InlineData ("TRANSLATE", false)]
	[InlineData ("TRANSLATE", true)]
	[InlineData ("ROTATE", false)]
	[InlineData ("ROTATE", true)]
	[InlineData ("SCALE", false)]
	public void BasicTweenTakesPositionRotationOrScaleToTheValueInWorldOrLocalSpace (string type, bool local) {
		GameObject parent = Turned ("parent");
		parent.transform.position = new Vector3 (10, 0, 0);
		GameObject moved = new GameObject ("moved");
		moved.transform.SetParent (parent.transform);
		BasicTween tween = Tween<BasicTween> (moved, new Vector3 (1, 30, 2));
		Engine.SetField (tween, "tweenType", type);
		Engine.SetField (tween, "isLocal", local);
		// 1.1 s runs past the 1 s tweening time, so the value has settled at its end.
		Run (1.1f);
		Transform t = moved.transform;
		// Because the parent is turned and shifted, world and local values differ, so each case
		// shows which space the tween wrote. A rotation is compared through where it sends
		// forward, so quaternions of opposite sign that mean the same turn still match.
		Vector3 actual = type == "TRANSLATE" ? (local ? t.localPosition : t.position) : type == "ROTATE" ? (local ? t.localRotation : t.rotation) * Vector3.forward : t.localScale;
		Near (type == "ROTATE" ? Quaternion.Euler (1, 30, 2) * Vector3.forward : new Vector3 (1, 30, 2), actual);
	}

	[Theory]
	[InlineData ("none", 4f)]
	[InlineData ("loop", 0.8f)]
	[InlineData ("pingPong", 3.2f)]
	public void TheTweenLoopTypes (string loopType, float x) {
		BasicTween tween = Tween<BasicTween> (new GameObject ("moved"), new Vector3 (4, 0, 0), loopType);
		Run (1.3f);
		// The expected values lie 0.2 of a pass past the end. A loop restarts from 0, so 0.2 × 4 =
		// 0.8; a ping-pong runs back from 4, so 4 − 0.8 = 3.2; a tween with no loop stays at 4.
		Near (new Vector3 (x, 0, 0), tween.transform.position);
	}

	[Fact]
	public void AFinishedTweenCallsBackAndALoopIsRemovedAfterDestructionTime () {
		Receiver receiver = CallBackTo (Tween<BasicTween> (new GameObject ("once"), Vector3.one));
		BasicTween looping = Tween<BasicTween> (new GameObject ("looping"), Vector3.one, "loop");
		Engine.SetField (looping, "destroyAutomatically", true);
		Engine.SetField (looping, "destructionTime", 1.5f);
		Run (1.6f);
		// The tween without a loop finished at 1 s and must have called Done exactly once, not
		// once on every later frame.
		Assert.Equal (1, receiver.calls);
		Assert.Null (looping.GetComponent<iTween> ());
		// The looping tween's iTween is gone after its destruction time, and its position half a
		// second later must be unchanged, which proves nothing moves it any more.
		Vector3 stopped = looping.transform.position;
		Run (0.5f);
		Near (stopped, looping.transform.position);
	}

	[Fact]
	public void BasicTweenUIMovesTheAnchoredPositionAfterItsDelayAndGoesAfterDestructionTime () {
		GameObject panel = new GameObject ("panel");
		// The RectTransform replaces the panel's Transform, and its anchoredPosition reads
		// localPosition, so both checks below see the same value.
		panel.AddComponent<RectTransform> ();
		BasicTweenUI tween = Tween<BasicTweenUI> (panel, new Vector3 (30, 40, 0));
		Engine.SetField (tween, "isLocal", true);
		Engine.SetField (tween, "delay", 0.5f);
		Engine.SetField (tween, "destroyAutomatically", true);
		Engine.SetField (tween, "destructionTime", 2f);
		Receiver receiver = CallBackTo (tween);
		Run (0.5f);
		Near (Vector3.zero, panel.transform.localPosition);
		Run (1.2f);
		Vector2 anchored = panel.GetComponent<RectTransform> ().anchoredPosition;
		// This check is exact, so the tween must land on the end value itself, not merely near it.
		Assert.Equal ((30f, 40f), (anchored.x, anchored.y));
		Assert.Equal (1, receiver.calls);
		Run (0.4f);
		// panel == null uses the engine's equality, under which a destroyed object equals null, so
		// this checks that the whole panel went, not only the script.
		Assert.True (panel == null);
	}

	[Fact]
	public void ColorTweenUITakesTheImageColourToTheValueAndCallsBack () {
		GameObject panel = new GameObject ("panel");
		Image image = panel.AddComponent<Image> ();
		ColorTweenUI tween = panel.AddComponent<ColorTweenUI> ();
		Engine.SetField (tween, "toValue", new Color (1, 0, 0.5f, 0));
		Receiver receiver = CallBackTo (tween);
		Run (0.3f);
		// From the image's starting white, green and alpha both fall from 1 to 0, so 0.6 after 0.3
		// s is 40 percent of the change.
		Assert.Equal (0.6, image.color.g, 3);
		Assert.Equal (0.6, image.color.a, 3);
		Run (0.3f);
		Assert.Equal ((1f, 0f, 0.5f, 0f), (image.color.r, image.color.g, image.color.b, image.color.a));
		Assert.Equal (1, receiver.calls);
	}

	[Theory]
	[InlineData ("none", "--112233333333333333")]
	[InlineData ("loop", "--112233001122330000")]
	[InlineData ("pingPong", "--112233221100112222")]
	public void SpriteAnimationShowsAFrameEachFrameDurationByItsLoopTypeUntilItGoes (string loopType, string frames) {
		GameObject panel = new GameObject ("panel");
		panel.AddComponent<Image> ();
		SpriteAnimation animation = panel.AddComponent<SpriteAnimation> ();
		Engine.SetField (animation, "sprites", new[] {new Sprite {name = "0"}, new Sprite {name = "1"}, new Sprite {name = "2"}, new Sprite {name = "3"}});
		Engine.SetField (animation, "frameDuration", 0.2f);
		Engine.SetField (animation, "loopType", loopType);
		Engine.SetField (animation, "automaticDestroy", true);
		Engine.SetField (animation, "destructionDelay", 1.6f);
		string shown = "";
		for (int i = 0; i < 20; i++) {
			Run (0.1f);
			Sprite sprite = panel.GetComponent<Image> ().sprite;
			shown += sprite ? sprite.name : "-";
		}
		// Each character is one 0.1 s sample, and "-" means no sprite yet, so with 0.2 s frames
		// each sprite name appears twice. After the 1.6 s destruction delay the script is gone and
		// the image keeps its last sprite, which is why every string ends in a run of one name.
		Assert.Equal (frames, shown);
		Assert.Null (panel.GetComponent<SpriteAnimation> ());
	}

	static Image Fading<T> () where T : MonoBehaviour {
		GameObject panel = new GameObject (typeof(T).Name);
		Image image = panel.AddComponent<Image> ();
		// The script's img field is set to the panel's own Image, as a scene would wire it.
		Engine.SetField (panel.AddComponent<T> (), "img", image);
		return image;
	}

	[Fact]
	public void FadeAndFade1TakeTheImageAlphaFrom1To0InAboutASecond () {
		Image faded = Fading<fade> (), faded1 = Fading<fade1> ();
		Run (0.1f);
		// Alpha is still exactly 1 after the first 0.1 s. It is near 0.5 by 0.6 s and below 0.1 by
		// 1.2 s: about a second of fade, with a frame's slack at each check.
		Assert.Equal ((1f, 1f), (faded.color.a, faded1.color.a));
		Run (0.5f);
		Assert.InRange (faded.color.a, 0.4f, 0.6f);
		Assert.InRange (faded1.color.a, 0.4f, 0.6f);
		Run (0.6f);
		Assert.InRange (faded.color.a, 0f, 0.1f);
		Assert.InRange (faded1.color.a, 0f, 0.1f);
	}

	[Fact]
	public void HeadShotAndBodyShotPutTheirOwnPopupUnderTheCanvas () {
		// The canvas is linked to nothing but its tag. Instantiate names each copy after its
		// original, which lets Find pick out both popups by name.
		Transform canvas = new GameObject ("Canvas") { tag = "Canvas" }.transform;
		InstansiateHeadShotText popups = new GameObject ("shots").AddComponent<InstansiateHeadShotText> ();
		popups.HeadShotImage = new GameObject ("HeadShot");
		popups.BodyShotImage = new GameObject ("BodyShot");
		popups.HeadShot ();
		popups.BodyShot ();
		Assert.Equal (2, canvas.childCount);
		Assert.NotNull (canvas.Find ("HeadShot"));
		Assert.NotNull (canvas.Find ("BodyShot"));
	}

	[Fact]
	public void LookAtBehaviourAndLookatFaceTheTargetEveryFrame () {
		Transform target = new GameObject ("target").transform;
		target.position = new Vector3 (10, 0, 10);
		LookAtBehaviour looking = new GameObject ("looking").AddComponent<LookAtBehaviour> ();
		looking.Target = target;
		lookat looking1 = new GameObject ("looking1").AddComponent<lookat> ();
		looking1.Target = target;
		Run (0.1f);
		// The looker stands at the origin, so a target at (10, 0, 10) gives a forward of (0.7071,
		// 0, 0.7071). A target at (0, 5, −5) then gives (0, 0.7071, −0.7071).
		Near (new Vector3 (0.7071f, 0, 0.7071f), looking.transform.forward);
		target.position = new Vector3 (0, 5, -5);
		Run (0.1f);
		Near (new Vector3 (0, 0.7071f, -0.7071f), looking.transform.forward);
		Near (looking.transform.forward, looking1.transform.forward);
		// With no target, lookat must leave its facing alone rather than fail, so its forward
		// stays where the previous frame put it.
		looking1.Target = null;
		target.position = Vector3.forward;
		Run (0.1f);
		Near (new Vector3 (0, 0.7071f, -0.7071f), looking1.transform.forward);
	}

	[Fact]
	public void ShakeCameraShakesTheMainCameraForHalfASecondThenPutsItBack () {
		GameObject camera = Turned ("camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		new GameObject ("shaker").AddComponent<MainCamera> ().ShakeCamera ();
		float most = 0;
		for (int i = 0; i < 4; i++) {
			Run (0.1f);
			// Rotating back by −90 about y undoes the camera's own turn, leaving the shake alone
			// in off. Its x measures the sideways swing and its y the vertical swing, bounded by
			// the sines of 5 and 3 degrees, with 1e-4 for float error.
			Vector3 off = Quaternion.Euler (0, -90, 0) * camera.transform.forward;
			Assert.True (Math.Abs (off.x) <= Math.Sin (5 * Math.PI / 180) + 1e-4 && Math.Abs (off.y) <= Math.Sin (3 * Math.PI / 180) + 1e-4);
			most = Math.Max (most, (off - Vector3.forward).magnitude);
		}
		// This proves the camera really moved, since staying still would also pass the bounds
		// above.
		Assert.True (most > 0);
		Run (0.1f);
		Near (Vector3.right, camera.transform.forward);
		Near (Vector3.up, camera.transform.up);
		Assert.Null (camera.GetComponent<iTween> ());
	}

	[Fact]
	public void StopAnimStopsTheAnimatorAndTheObjectGoes5SecondsAfterTheEnemyIsInactive () {
		GameObject body = new GameObject ("body");
		Animator animator = body.AddComponent<Animator> ();
		StopAnim stop = body.AddComponent<StopAnim> ();
		stop.Enemy = new GameObject ("enemy");
		Run (1);
		Assert.True (animator.enabled);
		stop.Enemy.SetActive (false);
		Run (0.1f);
		Assert.False (animator.enabled);
		// The enemy went inactive at 1 s, so the body must still exist 4.9 s later and be gone at
		// 5.1 s, bracketing the five-second delay. Assert on body uses the implicit bool, which is
		// false once the object is destroyed.
		Run (4.8f);
		Assert.True (body);
		Run (0.2f);
		Assert.False (body);
	}

	[Fact]
	public void TheWheelSpins130DegreesASecondBackwardsAboutItsOwnX () {
		GameObject wheel = Turned ("wheel");
		wheel.AddComponent<wheel> ();
		Run (1);
		Near ((Quaternion.Euler (0, 90, 0) * Quaternion.Euler (-130, 0, 0)) * Vector3.forward, wheel.transform.forward);
		// Spinning about its own x leaves the wheel's right axis where Turned put it, world −z; a
		// spin about world x would have moved it.
		Near (Vector3.forward * -1, wheel.transform.right);
	}
}
