// The standard assets' touch FPS input controller, a plain stand-in: there is no touch input here;
// GameController only turns its enabled flag off and on.
using UnityEngine;

public class FPSInputControllerMobile : MonoBehaviour {
}
