using System;
using System.Collections;
using UnityEngine;

public class CoroutineControl : MonoBehaviour {
    public static CoroutineControl instance;
    /// <summary>
    /// These are shared instances, so yields don't allocate a new WaitForSeconds.
    /// </summary>
    public static WaitForSeconds wait0 = new WaitForSeconds(0);
    public static WaitForSeconds wait1 = new WaitForSeconds(1);
    public static WaitForSeconds wait05 = new WaitForSeconds(0.5f);

    void Awake()
    {
        instance=this;
    }

    public void DoLater(Action action,float time)
    {
        // Each call waits on its own, so a second call before the first delay ends keeps both actions.
        base.StartCoroutine(DoLaterAction(action,time));
    }

    private IEnumerator DoLaterAction(Action action,float time)
    {
        yield return new WaitForSeconds(time);
        action();
    }
}
