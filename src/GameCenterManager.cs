using UnityEngine;

/// <summary>
/// Reports achievement progress to Game Center through Unity's Social API.
/// </summary>
public static class GameCenterManager
{
    public static void ReportProgress(string achievementId, int progress)
    {
        Social.ReportProgress(achievementId, progress, success =>
        {
            if (!success)
            {
                Debugger.Log("Game Center did not take " + achievementId);
            }
        });
    }
}
