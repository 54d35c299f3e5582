// A plain stand-in of the Unity engine's ad service (namespace UnityEngine.Advertisements), not the
// service itself: only the members that the project calls.
namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public static class Advertisement
    {
        private static string gameId;

        public static void Initialize(string gameId)
        {
            Advertisement.gameId = gameId;
        }
    }
}
