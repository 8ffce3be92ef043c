// Stand-in for the 2D Toolkit plug-in's sprites: a sprite keeps its tint colour and whether its
// material is its own; nothing is drawn.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public Color color = Color.white;
	public bool isPrivateMaterial;
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite { }

/// <summary>A sprite collection: the atlas data the sprites draw from.</summary>
public class tk2dSpriteCollectionData { }
