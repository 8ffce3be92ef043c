/*
 * Pairs a header sub-view GameObject with its action, state flags and block action.
 */
using System;
using UnityEngine;

public struct HeaderSubView
{
    public GameObject go;
    public Action action;
    public bool isPreSelected;
    public bool isCenter;
    public bool isBlocked;
    public Action blockAction;
}
