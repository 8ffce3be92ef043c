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

		public void Play(int id, bool loop)
		{
			playingId = id;
			this.loop = loop;
		}
	}

	public static readonly Channel bgm = new Channel();
}
