/*
 * Animation over one transform whose End applies the stored finish action to myT, stops the
 * per-frame update and reports myT to the callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AniOne : Ani {
  public Transform myT;
  
  
  /// <summary>
  /// With destroyGO, Unity defers the actual destruction to the end of the frame, so the callback
  /// still receives a usable myT.
  /// </summary>
  public override void End ()
  {
    switch (_aniEndAction)
    {
    case AniEndAction.doNothing:
      {
        break;
      }
    case AniEndAction.destroyGO:
      {
        GameObject.Destroy (myT.gameObject);
        break;
      }
    case AniEndAction.disableGO:
      {
        myT.gameObject.active = false;
        break;
      }
    case AniEndAction.disableR:
      {
        myT.renderer.enabled = false;
        break;
      }
    }
    // Unsubscribing before the callback means a callback that starts a new animation is not
    // affected by this removal.
    UpdateControl.myEvent -= updateFunction;
    if (_functionCalledWhenFinish != null)
      _functionCalledWhenFinish (myT);
  }
  /// <summary>
  /// Waits timeUntilDestroy seconds, then applies the same finish steps as End(); CreateEnd starts
  /// it on CoroutineControl.
  /// </summary>
  public override IEnumerator End (float timeUntilDestroy)
  {
    yield return new WaitForSeconds (timeUntilDestroy);
    switch (_aniEndAction)
    {
    case AniEndAction.doNothing:
      {
        break;
      }
    case AniEndAction.destroyGO:
      {
        GameObject.Destroy (myT.gameObject);
        break;
      }
    case AniEndAction.disableGO:
      {
        myT.gameObject.SetActive (false);
        break;
      }
    case AniEndAction.disableR:
      {
       myT.renderer.enabled = false;
        break;
      }
    }
    UpdateControl.myEvent -= updateFunction;
    if (_functionCalledWhenFinish != null)
      _functionCalledWhenFinish (myT);
  }
}
