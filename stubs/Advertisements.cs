// Plain stand-in for Unity Ads: it shows nothing and reports the ad watched to its end when it
// closes, at the next frame of the engine stand-in's loop.
namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>What Show reports; only a test's own call sets another result.</summary>
        public static ShowResult result = ShowResult.Finished;

        /// <summary>There is no ad service to reach.</summary>
        public static void Initialize(string gameId) { }

        public static void Show(string placementId, ShowOptions options) { Engine.nextFrame.Add(() => options.resultCallback(result)); }
    }
}
