// Stand-in for the Unity engine's ParticleSystem: it knows whether it plays and holds the particle
// count the host gives it; no particles are emitted or drawn.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public int particleCount { get; set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
