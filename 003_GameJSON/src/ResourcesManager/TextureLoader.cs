using System.Collections.Generic;
using UnityEngine;

namespace ResourcesManager
{
	/// <summary>
	/// Loads textures from the resources: misc textures under "Misc/", card icon materials' textures
	/// under "CardIcons/".
	/// </summary>
	public class TextureLoader
	{
		private static readonly List<Texture> _cardIconTextures = new List<Texture>();

		public static Texture2D LoadMiscTexture(string name)
		{
			return Resources.Load("Misc/" + name) as Texture2D;
		}

		/// <summary>
		/// Unloads the card icon textures loaded so far; with force every one, else only those no
		/// longer alive.
		/// </summary>
		public static void UnloadCardIconMaterials(bool force)
		{
			foreach (Texture texture in _cardIconTextures.ToArray())
			{
				if (force || texture == null)
				{
					Resources.UnloadAsset(texture);
					_cardIconTextures.Remove(texture);
				}
			}
		}
	}
}
