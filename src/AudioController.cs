using UnityEngine;

/// <summary>
/// The music and the sound effects. The host has no sound device: a channel only keeps what it
/// plays.
/// </summary>
public class AudioController
{
	public class Channel
	{
		public int playingId = -1;
		public bool loop;

		public AudioClip playingClip;

		public void Play(int id, bool loop)
		{
			playingId = id;
			this.loop = loop;
		}

		public void Play(AudioClip clip)
		{
			playingClip = clip;
		}

		public void Play(TOS.SfxId id)
		{
			Play(ResourcesManager.AudioLoader.SFX.Load(id));
		}

		public void FadeIn(System.Action onComplete)
		{
			if (onComplete != null)
			{
				onComplete();
			}
		}

		public void FadeOut(System.Action onComplete)
		{
			if (onComplete != null)
			{
				onComplete();
			}
		}
	}

	public static readonly Channel bgm = new Channel();
	public static readonly Channel sfx = new Channel();
}
