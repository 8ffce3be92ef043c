// Stand-in for the Unity engine's ParticleSystem: it knows whether it plays; no particles are drawn.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
