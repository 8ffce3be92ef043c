// Stand-in for CodeStage Anti-Cheat Toolkit's SpeedHackDetector: StartDetection takes the callback
// it would call when the game's clock runs faster than the device's. The engine stand-in's clock
// is driven by the host, so nothing here ever detects a speed hack.
using System;

namespace CodeStage.AntiCheat.Detectors
{
	public static class SpeedHackDetector
	{
		public static void StartDetection(Action callback)
		{
		}
	}
}
