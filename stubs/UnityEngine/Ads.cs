// Stand-in for the ad service, not the real one: it connects at once and has no video to play, so
// a rewarded video shown through it is reported as watched to the end.
using System;

namespace UnityEngine.Monetization
{
    public static class Monetization
    {
        public static bool isInitialized { get; internal set; }
        public static void Initialize(string gameId, bool testMode) => isInitialized = true;
        public static bool IsReady(string placementId) => isInitialized;
        public static PlacementContent GetPlacementContent(string placementId) => new ShowAdPlacementContent();
    }

    public class PlacementContent
    {
    }

    public class ShowAdPlacementContent : PlacementContent
    {
        public void Show(Action<ShowResult> callback) => callback(ShowResult.Finished);
    }

    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }
}

// The scripts name these two namespaces in using lines only.
namespace UnityEngine.Advertisements
{
    class Unused
    {
    }
}

namespace UnityEngine.SocialPlatforms
{
    class Unused
    {
    }
}
