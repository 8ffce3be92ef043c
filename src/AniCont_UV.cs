/*
 * Cycles a mesh through UV sets, keeping each on screen for its own entry in timeInBetween.
 */
using UnityEngine;

public class AniCont_UV : AniOne {
  public Mesh mesh;
  public V2Array[] uvArray;
  public float[] timeInBetween;
  float timePassed = 0f;
  int counter = 0;
  public void UpdateUV ()
  {
    timePassed += Time.deltaTime;
    // The wait uses the shown frame's index, so timeInBetween needs at least as many entries as
    // uvArray.
    if (timePassed>timeInBetween[counter])
    {
      timePassed = 0f;
      counter++;
      if (counter >= uvArray.Length)
      {
        counter = 0;
      }
      mesh.uv = uvArray[counter].x;
    }
  }
}
