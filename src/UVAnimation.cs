using UnityEngine;

public class UVAnimation : MonoBehaviour {
  public float scrollSpeed = 1.0f;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	  float offset = Time.time * scrollSpeed;
    // Negative V scrolls the texture; e.g. speed 1 at 2.5 s gives offset (0, -2.5).
    renderer.material.SetTextureOffset ("_MainTex", new Vector2(0 , -offset));
	}
}
