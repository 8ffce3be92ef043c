/*
 * Unity component whose Start and Update are empty, adding no behaviour.
 */
using UnityEngine;

public class CardView_CardStage : MonoBehaviour
{
    private void Start()
    {
        
    }

    private void Update()
    {
        
    }
}
