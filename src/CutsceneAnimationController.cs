using System;
using UnityEngine;

/// <summary>The short scenes played after a purchase. There is no art here: the scene is the line
/// telling what was got, and it ends at once.</summary>
public class CutsceneAnimationController
{
	public class Create
	{
		public static void Purchase(GameJSON.Item item, Action onComplete, bool skippable)
		{
			Debug.Log("[Cutscene] got item " + item.itemId + " x" + item.amount);
			if (onComplete != null)
			{
				onComplete();
			}
		}
	}
}
