/*
 * Raises the static myEvent each frame for subscribed animations; EmptyEvent drops every
 * subscriber.
 */
using UnityEngine;

public class UpdateControl : MonoBehaviour {
  public static event VoidDelegate myEvent;

  void Update ()
  {
    if (myEvent != null)
      myEvent ();
  }
  public static void EmptyEvent ()
  {
    myEvent = null;
  }
}
