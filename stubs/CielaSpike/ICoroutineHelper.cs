// Stand-in for the Thread Ninja plug-in (namespace CielaSpike): the coroutine helper the
// profiler's measurement is handed. It has no members the game calls.
namespace CielaSpike
{
	public interface ICoroutineHelper
	{
	}
}
