/// <summary>
/// Empty component: Start and Update have no bodies, so it does nothing each frame.
/// </summary>
public class Ten_Number : UnityEngine.MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}
}
