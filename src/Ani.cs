/*
 * Base type for animations that run by subscribing updateFunction to UpdateControl's per-frame
 * event and finish through an End step. CreateEnd stores what to do on finish and which callback
 * to run, then either schedules the timed End on CoroutineControl or leaves End for a later direct
 * call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public abstract class Ani{
  protected VoidDelegateT _functionCalledWhenFinish;
  public VoidDelegate updateFunction;
  public abstract void End ();
  public abstract IEnumerator End (float timeUntilDestroy);
  protected AniEndAction _aniEndAction = AniEndAction.doNothing;
  /// <summary>
  /// Stores the finish behaviour and callback, then runs the subclass's timed End as a coroutine,
  /// so both must be set before it starts.
  /// </summary>
  public void CreateEnd (float timeLeft, AniEndAction finishBehavior = AniEndAction.doNothing, VoidDelegateT functionCalledWhenFinish = null)
  {
    _functionCalledWhenFinish = functionCalledWhenFinish;
    _aniEndAction = finishBehavior;
    CoroutineControl.instance.StartCoroutine (End (timeLeft));
  }
  /// <summary>
  /// Only stores the behaviour and callback; nothing runs until End() is called.
  /// </summary>
  public void CreateEnd (AniEndAction finishBehavior, VoidDelegateT functionCalledWhenFinish = null)
  {
    _functionCalledWhenFinish = functionCalledWhenFinish;
    _aniEndAction = finishBehavior;
  }
  public virtual void Pause ()
  {
    UpdateControl.myEvent -= updateFunction;
  }
  /// <summary>
  /// Resuming without a prior Pause subscribes a second copy, so the function runs twice per frame.
  /// </summary>
  public virtual void Resume ()
  {
    UpdateControl.myEvent += updateFunction;
  }
}
