// Stand-in for the 2D Toolkit plug-in's sprites: a sprite keeps its tint colour, whether its
// material is its own, the name of the sprite it shows and its scale; a sliced sprite keeps its
// size; nothing is drawn.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public Color color = Color.white;
	public bool isPrivateMaterial;
	public Vector3 scale = Vector3.one;
	public string spriteName;

	public void SetSprite(string name) { spriteName = name; }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite
{
	public Vector2 dimensions;
}

/// <summary>A sprite collection: the atlas data the sprites draw from.</summary>
public class tk2dSpriteCollectionData { }
