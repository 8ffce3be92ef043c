// Stand-in for CodeStage Anti-Cheat Toolkit's SpeedHackDetector: StartDetection keeps the callback
// it would call when the game's clock runs faster than the device's. The engine stand-in's clock
// is driven by the host, so nothing here ever detects a speed hack.
using System;

namespace CodeStage.AntiCheat.Detectors
{
	public static class SpeedHackDetector
	{
		public static Action onDetection { get; private set; }

		public static void StartDetection(Action callback)
		{
			onDetection = callback;
		}
	}
}
