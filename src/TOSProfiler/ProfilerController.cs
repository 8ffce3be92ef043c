namespace TOSProfiler
{
	/// <summary>
	/// Takes note of each key point of the game (a test scenario) and measures it on a platform that
	/// has a profiler.
	/// </summary>
	public class ProfilerController
	{
		public static TestScenario.Name currentScenario = TestScenario.Name.Profiler_Waiting_For_Event;

		public static void NotifyTestScenarioChange(IProfilingDelegate profilingDelegate)
		{
			currentScenario = profilingDelegate.GetCurrentTestScenario();
			Watchdog.Log("[Profiler] " + currentScenario + " (" + profilingDelegate.GetSupplementaryInfoIfAvailable() + ")");
			IProfiler profiler = ProfilerFactory.GetProfilerOfPlatform();
			if (profiler != null)
			{
				profiler.Measure(null, currentScenario, delegate(Data data) {
					data.Supplementary = profilingDelegate.GetSupplementaryInfoIfAvailable();
					profilingDelegate.ResponseToProfiler();
				});
			}
		}
	}
}
