/*
 * Keeps the registration id from OnRegistered in a static field and logs the strings passed to the
 * other handlers.
 */
using UnityEngine;

public class AndroidNotificationManager : MonoBehaviour {
	
	public static string error;
	public static string registerationId = null;//sign function Android Register callback use

	public void OnRegistered(string regId) { 
		// Stays null until this runs, and each later call overwrites it.
		registerationId = regId;
	}
	
	public void OnUnregistered(string msg) { 
		Debug.Log(msg);
	}
	
	public void OnError(string errorMsg) { 
		Debug.Log(errorMsg);
	}
	
	public void OnMessage(string msg) { 
		Debug.Log(msg);
    }
}
