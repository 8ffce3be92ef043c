/*
 * Animation over several transforms, applying the stored finish action to each entry of myT in
 * turn. After the action it always unsubscribes updateFunction from UpdateControl and, if set,
 * calls the callback. With an empty array the loops do nothing, but the unsubscribe and callback
 * still happen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AnimateMany : Ani {
  /// <summary>
  /// Every entry must be non-null for destroyGO, disableGO and disableR, since each loop reads it
  /// without a check.
  /// </summary>
  public Transform[] myT;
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
        for (int i = 0; i < myT.Length; i++)
        {
          GameObject.Destroy (myT[i].gameObject);
        }
        break;
      }
    case AniEndAction.disableGO:
      {
        for (int i = 0; i < myT.Length; i++)
        {
          myT[i].gameObject.SetActive (false);
        }
        break;
      }
    case AniEndAction.disableR:
      {
        for (int i = 0; i < myT.Length; i++)
        {
          myT[i].renderer.enabled = false;
        }
        break;
      }
    }
    UpdateControl.myEvent -= updateFunction;
    // The callback gets null because no single transform stands for the whole group.
    if (_functionCalledWhenFinish != null)
      _functionCalledWhenFinish (null);
  }
  /// <summary>
  /// Same steps as End(), run after a wait of timeUntilDestroy seconds when started as a coroutine
  /// by CreateEnd.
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
        for (int i = 0; i < myT.Length; i++)
        {
          GameObject.Destroy (myT[i].gameObject);
        }
        break;
      }
    case AniEndAction.disableGO:
      {
        for (int i = 0; i < myT.Length; i++)
        {
          myT[i].gameObject.active = false;
        }
        break;
      }
    case AniEndAction.disableR:
      {
        for (int i = 0; i < myT.Length; i++)
        {
          myT[i].renderer.enabled = false;
        }
        break;
      }
    }
    UpdateControl.myEvent -= updateFunction;
    if (_functionCalledWhenFinish != null)
      _functionCalledWhenFinish (null);
  }
  
  
}
