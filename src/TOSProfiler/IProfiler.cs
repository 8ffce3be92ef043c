using System;
using CielaSpike;

namespace TOSProfiler
{
	/// <summary>
	/// A platform's way of measuring the game's resources (CPU, memory, battery) for a scenario.
	/// </summary>
	public interface IProfiler
	{
		void Measure(ICoroutineHelper corohelper, TestScenario.Name scenarioName, Action<Data> callback, bool CPURSS = true, bool PSSDirty = true, bool Battery = true);

		string GetProfilerRunningPlatform();
	}
}
