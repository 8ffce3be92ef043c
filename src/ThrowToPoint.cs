/*
 * Moves the object from a start point to a target over a fixed time, with steady horizontal speed
 * and gravity changing vertical speed each frame. Init sets the velocities and Update steps them.
 */
using UnityEngine;

public class ThrowToPoint : MonoBehaviour {

  private float _countTime;
  private float _aimTime;

  private Vector3 _startPos, _aimPos;

  private float _verVel, _horVel;
  private float _gravity;

  public ThrowToPoint Init(Vector3 startPos, Vector3 aimPos, float aimTime, float gravity = 10) {

    _startPos = startPos;
    _aimPos = aimPos;

    _aimTime = aimTime;
    _gravity = gravity;
    // Starting vertical speed lets that speed plus the constant acceleration cover the height gap
    // in aimTime. For example, equal heights, aimTime 2 and gravity 10 give -10.
    var differenceY = _aimPos.y - _startPos.y;
    var differenceX = _aimPos.x - _startPos.x;

    // voy = YDiff / t - a * t /2
    _verVel = differenceY / _aimTime - _gravity * _aimTime / 2;
    // vox = XDiff / t
    _horVel = differenceX / _aimTime;

    transform.position = _startPos;

    return this;
  }

  private void Reached() {
    enabled = false;
  }

  void Update() {

    var newPos = transform.position;
    _countTime += Time.deltaTime;

    newPos.y += _verVel * Time.deltaTime;
    newPos.x += _horVel * Time.deltaTime;

    _verVel += _gravity * Time.deltaTime;

    if (_countTime >= _aimTime) {
      Reached();
      // Frame steps seldom land exactly on the target, so the object is snapped there and Update
      // stops running.
      transform.position = _aimPos;
      return;
    } else {
      transform.position = newPos;
    }
  }


}
