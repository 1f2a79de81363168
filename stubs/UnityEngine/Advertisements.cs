// Stand-in for the Unity Ads service (not Unity Ads): an ad is ready once initialized, and showing one
// prints a line and reports that it was watched to the end.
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
        static string gameId;

        public static void Initialize(string gameId) { Advertisement.gameId = gameId; }

        public static bool IsReady(string placementId) { return gameId != null; }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("[Unity Ads] rewarded video '" + placementId + "' watched to the end");
            showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
