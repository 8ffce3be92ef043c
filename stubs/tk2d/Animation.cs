// Stand-in for the 2D Toolkit plug-in's sprite animator: it knows whether its clip plays; no frames
// are shown.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	public bool Playing { get; private set; }

	public void Play()
	{
		Playing = true;
	}

	public void Stop()
	{
		Playing = false;
	}
}
