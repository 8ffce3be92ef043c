/*
 * Unity component holding profiler display state: whether all results show, which measurement
 * groups are included, cached text and scroll position.
 */
using UnityEngine;

namespace TOSProfiler
{
    public class ProfilerUI : MonoBehaviour
    {
        private bool isShowingAllResult;

        private bool includeCPURSS = true;
        private bool includePSSPrivate = true;
        private bool includeBattery = true;

        private string cachedDataString = string.Empty;

        private Vector2 scrollPos = Vector2.zero;
    }
}
