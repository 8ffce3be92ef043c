using System;
using UnityEngine;

public class CoroutineControl : MonoBehaviour {
    public static CoroutineControl instance;
    private Action _laterAction;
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
        _laterAction=action;
        // Invoke finds the method by name, so DoLaterAction must keep that name.
        base.Invoke("DoLaterAction",time);
    }

    private void DoLaterAction()
    {
        _laterAction();
    }
}
