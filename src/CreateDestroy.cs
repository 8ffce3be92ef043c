/*
 * Component with a static Create_Bounce whose body is empty, so calls do nothing.
 */
using UnityEngine;

public class CreateDestroy : MonoBehaviour {

  public static void Create_Bounce (GameObject go)
  {
    
  }
}
