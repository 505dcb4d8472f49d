// Stand-in for the Unity Ads service: it shows nothing, reports every video as watched to the end,
// and logs what it would show. Not Unity's code.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions { public Action<ShowResult> resultCallback; }

    public static class Advertisement
    {
        public static bool isInitialized { get; internal set; }
        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
            Debug.Log("Advertisement: initialized " + gameId);
        }
        public static bool IsReady() => isInitialized;
        public static bool IsReady(string placementId) => isInitialized;
        public static void Show() => Debug.Log("Advertisement: interstitial shown");
        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Advertisement: " + placementId + " shown");
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
