/*
 * Plain class holding a transform; Init and _Update have empty bodies.
 */
using UnityEngine;

public class _CreateBounce {
  Transform myT;

  public void Init ()
  {
  }

  void _Update ()
  {
    
  }
}
