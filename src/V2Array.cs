using UnityEngine;

/// <summary>One set of texture coordinates that AniCont_UV puts on its mesh.</summary>
[System.Serializable]
public class V2Array
{
	public Vector2[] x;
}
