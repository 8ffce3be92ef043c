using UnityEngine;

namespace TOS
{
	/// <summary>
	/// Small helpers shared by the game: object creation, resource paths, the theme music.
	/// </summary>
	public class Common
	{
		/// <summary>The music of the menus' normal theme.</summary>
		public const int NORMAL_THEME_BGM_ID = 1;

		public static T CreateObject<T>(string name) where T : Component
		{
			return new GameObject(name).AddComponent<T>();
		}

		public static int GetNormalThemeBgmId()
		{
			return NORMAL_THEME_BGM_ID;
		}

		public class GetPath
		{
			/// <summary>"CSV/LOCALE" in the resources, "csv_locale" as a bundle.</summary>
			public static string CsvScripts(CsvId csvId, bool isBundle)
			{
				return isBundle ? "csv_" + csvId.ToString().ToLowerInvariant() : "CSV/" + csvId;
			}
		}
	}
}
