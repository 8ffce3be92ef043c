/*
 * Static factory whose GetProfilerOfPlatform returns null, so callers must handle a missing
 * profiler.
 */
using UnityEngine;

namespace TOSProfiler
{
    public class ProfilerFactory
    {
        private static IProfiler cachedIProfiler;

        public static IProfiler GetProfilerOfPlatform()
        {
            return null;
        }
    }
}
