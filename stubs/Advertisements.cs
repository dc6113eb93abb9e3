// Stand-in for the ad service: no network and no video; the host says how the viewer ends the next ad.
using System;

namespace UnityEngine.Advertisements;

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
    public static bool isInitialized;
    public static ShowResult nextResult = ShowResult.Finished;

    public static void Initialize(string gameId)
    {
        // A game ID is the ads account's number; a placement name is not one.
        isInitialized = long.TryParse(gameId, out _);
    }

    public static bool IsReady(string placementId)
    {
        return isInitialized;
    }

    public static void Show(string placementId, ShowOptions options)
    {
        options.resultCallback(nextResult);
    }
}
