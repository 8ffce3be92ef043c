/*
 * Plain data for one dialog button: its label, click action, display flags and counter state.
 */
using System;

public struct DialogBuilderButton
{
    public string label;
    public Action action;
    public bool isLighten;
    public bool shouldHide;
    public float CD;
    public bool isCounting;
    public int counter;
    public bool isBlocked;
    public bool isOneShot;
    public string alternativeButtonName;
}
