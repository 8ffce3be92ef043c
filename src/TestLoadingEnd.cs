/*
 * Reads the gameplay timer once at startup, sets the GUI layer, then removes this component.
 */
using UnityEngine;

public class TestLoadingEnd : MonoBehaviour {
	
	public TestLoadingEnd instance;

	void Awake () {
		instance = this;
	}
	// Use this for initialization
	void Start () {
		Watchdog.ReadTimer ("gameplay");
	GUILibObject.currentGUILayer =  27;

		Destroy (this);
	}

}
