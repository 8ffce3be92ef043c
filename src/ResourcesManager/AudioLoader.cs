using UnityEngine;

namespace ResourcesManager
{
	/// <summary>Loads sounds by id, from "Audio/SFX/&lt;id&gt;"; null when there is none.</summary>
	public class AudioLoader
	{
		public class SFX
		{
			public static AudioClip Load(TOS.SfxId id)
			{
				return Resources.Load("Audio/SFX/" + id) as AudioClip;
			}
		}
	}
}
