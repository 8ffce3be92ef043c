/*
 * On Start, copies anchor, position and text from tkTM onto this object's TextMesh.
 */
using UnityEngine;

public class tk2dTextMeshConvertor : MonoBehaviour {
  public tk2dTextMesh tkTM;
  public TextMesh tm;
  public void Start()
  {
    // Overwrites any TextMesh assigned in the inspector with this object's own.
    tm = GetComponent<TextMesh> ();
    tm.anchor = tkTM.anchor;
    tm.transform.position = tkTM.transform.position;
    tm.text = tkTM.text;
  }
}
