/*
 * Implements IProfiler for iOS, which reports "iOS" as its platform. CPU load comes from two
 * samples of user and system time, each split into whole seconds and microseconds.
 * CalculateCPULoad reads both samples from fields, so they must be stored before it runs.
 * MeasureTaskRAM yields null memory strings and MeasureTaskCPUTime yields zero times.
 */
using System;
using CielaSpike;
using UnityEngine;

namespace TOSProfiler
{
    public class IOSProfiler : IProfiler
    {
        private ICoroutineHelper myCoRoHelper;

        /// <summary>
        /// Earlier sample of user and system CPU time, in seconds plus microseconds.
        /// </summary>
        private ulong firstUserTimeSecond;
        private ulong firstUserTimeMicroSecond;
        private ulong firstSystemTimeSecond;
        private ulong firstSystemTimeMicroSecond;

        /// <summary>
        /// Later sample. Totals are subtracted as unsigned values, so it must not be smaller than
        /// the earlier one.
        /// </summary>
        private ulong secondUserTimeSecond;
        private ulong secondUserTimeMicroSecond;
        private ulong secondSystemTimeSecond;
        private ulong secondSystemTimeMicroSecond;

        /// <summary>
        /// Seconds between the two samples; the load calculation divides by this value in
        /// microseconds.
        /// </summary>
        private float samplingInterval = 1.0f;

        #region IProfiler

        public IOSProfiler()
        {
        }

        public void Measure(ICoroutineHelper corohelper, TestScenario.Name scenarioName, Action<Data> callback, bool CPURSS = true, bool PSSDirty = true,
            bool Battery = true)
        {
       
        }

        public string GetProfilerRunningPlatform()
        {
            return "iOS";
        }

        #endregion

        private void MeasureTaskRAM(out string virtualMem, out string residentMem)
        {
            virtualMem = null;
            residentMem = null;
        }

        private void MeasureTaskCPUTime(out ulong userTimeSecond, out ulong userTimeMicroSecond, out ulong systemTimeSecond, out ulong systemTimeMicroSecond)
        {
            userTimeSecond = 0;
            userTimeMicroSecond = 0;
            systemTimeSecond = 0;
            systemTimeMicroSecond = 0;
        }

        /// <summary>
        /// Gives the percent of the interval spent running. For example, 2 s 0 µs then 2 s 500000
        /// µs over 1.0 s gives 500000 / 1000000 × 100 = 50.
        /// </summary>
        private void CalculateCPULoad(out float cpuUserLoad, out float cpuSystemLoad)
        {
            cpuUserLoad = (float) ((secondUserTimeSecond*1000000 + secondUserTimeMicroSecond) -
                                   (firstUserTimeSecond*1000000 + firstUserTimeMicroSecond))/
                          (samplingInterval*1000000.0f)*100;
            cpuSystemLoad = (float) ((secondSystemTimeSecond*1000000 + secondSystemTimeMicroSecond) -
                                     (firstSystemTimeSecond*1000000 + firstSystemTimeMicroSecond))/
                            (samplingInterval*1000000.0f)*100;
        }

    }
}
