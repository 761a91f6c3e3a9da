// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network. An ad is ready once the
// service is initialized, and showing one reports Finished at once, or the result a test set.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;
        /// <summary>Host: the result the next shown ads report (null = Finished).</summary>
        public static ShowResult? TestResult;

        public static void Initialize(string gameId, bool testMode) => initialized = true;
        public static bool IsReady(string placementId) => initialized;
        public static void Show(string placementId, ShowOptions showOptions) => showOptions.resultCallback?.Invoke(TestResult ?? ShowResult.Finished);

        internal static void Reset()
        {
            initialized = false;
            TestResult = null;
        }
    }
}
