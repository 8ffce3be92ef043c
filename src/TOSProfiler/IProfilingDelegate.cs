namespace TOSProfiler
{
	/// <summary>
	/// What the profiler asks of the object whose scenario it measures.
	/// </summary>
	public interface IProfilingDelegate
	{
		TestScenario.Name GetCurrentTestScenario();

		string GetSupplementaryInfoIfAvailable();

		void ResponseToProfiler();
	}
}
