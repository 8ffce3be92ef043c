/*
 * Pulses two arrows apart and back, driving a 0-to-1 ping-pong tween that takes half a second per
 * leg.
 */
using UnityEngine;

public class GuildMission_SubmitCardExpTips : iMonoBehaviour
{
    public GameObject arrowL;
    public GameObject arrowR;

    public void Start()
    {
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0f,
            "to", 1f,
            "time", 0.5f,
            "looptype", iTween.LoopType.pingPong,
            "onupdate", (System.Action<object>)((newVal) =>
            {
                // At the peak value of 1 the offset is 15, so the left arrow reaches -45 and the
                // right arrow 145.
                float x = ((float)newVal * 15f);
                float y = ((float)newVal * 15f);
                arrowL.transform.localPosition = new Vector3(-30f - x, arrowL.transform.localPosition.y, arrowL.transform.localPosition.z);
                arrowR.transform.localPosition = new Vector3(130f + x, arrowR.transform.localPosition.y, arrowR.transform.localPosition.z);
            })
        ));
    }
}
