/*
 * Reload restarts the scene by loading the currently loaded level's index.
 */
using UnityEngine;

[AddComponentMenu("2D Toolkit/Demo/tk2dDemoReloadController")]
public class tk2dDemoReloadController : MonoBehaviour {

	void Reload() {
		Application.LoadLevel(Application.loadedLevel);
	}
}
