using System.IO;
using UnityEngine;

namespace ResourcesManager
{
	/// <summary>
	/// The asset bundles downloaded into the data folder ("Bundles/&lt;name&gt;"); what is not there
	/// comes from the resources shipped with the game.
	/// </summary>
	public class BundleManager
	{
		public static string folder
		{
			get { return Path.Combine(Application.persistentDataPath, "Bundles"); }
		}

		/// <summary>The downloaded bundle of that name, or null.</summary>
		public static AssetBundle Load(string name)
		{
			return AssetBundle.CreateFromFile(Path.Combine(folder, name));
		}

		public class BundleDatabase
		{
			/// <summary>
			/// False when a downloaded bundle is empty (an interrupted download); no bundles is valid.
			/// </summary>
			public static bool QuickIntegrityValidation()
			{
				if (!Directory.Exists(folder))
				{
					return true;
				}
				foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
				{
					if (new FileInfo(file).Length == 0)
					{
						return false;
					}
				}
				return true;
			}
		}
	}
}
