using System.Collections.Generic;
using UnityEngine;

namespace ResourcesManager
{
	/// <summary>
	/// Loads textures from the resources: misc textures under "Misc/", card icon materials' textures
	/// under "CardIcons/", and the textures of UI materials while a screen needs them.
	/// </summary>
	public class TextureLoader
	{
		/// <summary>A material and the texture, under Resources, it shows.</summary>
		[System.Serializable]
		public class LiquidableAssets
		{
			public Material material;
			public string texturePath;
		}

		/// <summary>Loads the materials' textures; with force again when already loaded.</summary>
		public static void LoadUIMaterialsTextures(LiquidableAssets[] assets, bool force)
		{
			if (assets == null)
			{
				return;
			}
			foreach (LiquidableAssets asset in assets)
			{
				if (force || asset.material.mainTexture == null)
				{
					asset.material.mainTexture = Resources.Load(asset.texturePath) as Texture;
				}
			}
		}

		public static void UnloadUIMaterialsTextures(LiquidableAssets[] assets, bool force)
		{
			if (assets == null)
			{
				return;
			}
			foreach (LiquidableAssets asset in assets)
			{
				asset.material.mainTexture = null;
			}
		}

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
