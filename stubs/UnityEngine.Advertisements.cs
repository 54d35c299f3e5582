// A plain stand-in of the Unity engine's ad service (namespace UnityEngine.Advertisements), not the
// service itself: only the members that the project calls.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        private static string gameId;

        public static void Initialize(string gameId)
        {
            Advertisement.gameId = gameId;
        }

        /// <summary>
        /// Hands the result to the callback: Finished once Initialize has had a game id, else Failed.
        /// </summary>
        public static void Show(string placementId, ShowOptions options)
        {
            options.resultCallback(string.IsNullOrEmpty(gameId) ? ShowResult.Failed : ShowResult.Finished);
        }
    }
}
