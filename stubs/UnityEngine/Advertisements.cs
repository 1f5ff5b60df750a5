// Stand-in for the Unity Ads SDK: no network; a video loads once the SDK is initialised, and a video
// shown is reported watched to the end.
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

        public static void Initialize(string gameId)
        {
            Advertisement.gameId = gameId;
            Debug.Log("Unity Ads initialised: " + gameId);
        }

        public static bool IsReady(string placementId) => gameId != null;

        public static void Show(string placementId, ShowOptions showOptions = null)
        {
            Debug.Log($"Unity Ads {placementId} shown: {gameId}");
            showOptions?.resultCallback?.Invoke(IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
