/*
 * Singleton that initializes Unity Ads for the running platform and shows ad placements for death,
 * revival, missions and a large gold reward. The rewarded show methods first check that the
 * placement is ready and otherwise show a not-ready tip. Each ad's result later reaches a handler
 * that invokes the matching public Action, which other code assigns. Only a fully watched ad
 * counts as success.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;

public class UnityAdsManager : MonoBehaviour
{
    public static UnityAdsManager Instance;

    [SerializeField]
    private string AndroidGameID_;
    [SerializeField]
    private string iOSAppGameID_;

    public Action ReliveEvent;
    public Action DieEvent;

    public Action<bool> ChangeMission;

    public Action<bool> BigGoldEvent;

    private void Awake()
    {
        Instance = this;
        // Kept across scene loads so Instance stays usable after a scene change.
        DontDestroyOnLoad(this);

        // Ads are not initialized in the editor. Any platform other than iPhone uses the Android
        // game ID, and the false argument turns test mode off.
        if (!Application.isEditor)
        {
            string platformTag = AndroidGameID_;
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                platformTag = iOSAppGameID_;
            }
            Advertisement.Initialize(platformTag, false);
        }
    }

    public void ShowDeadAd()
    {
        // The non-rewarded video plays only when ready, with no tip otherwise, and its result
        // handler does nothing.
        if (Advertisement.IsReady("video"))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleDieShowResult;

            Advertisement.Show("video", options);
        }
    }

    /// <summary>
    /// Returns true when the rewarded ad was started and false when it was not ready. The revival
    /// itself comes later through ReliveEvent.
    /// </summary>
    public bool ShowReliveAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleReliveShowResult;
            
            Advertisement.Show("rewardedVideo", options);
            return true;
        }
        else
        {
            TipsPanel.Instance.ShowText("广告未准备好");
            return false;
        }
    }

    public void ShowMissionAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleMissionShowResult;

            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            TipsPanel.Instance.ShowText("广告未准备好");
        }
    }

    public bool ShowBigGoldAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleBigGoldShowResult;

            Advertisement.Show("rewardedVideo", options);
            return true;
        }
        else
        {
            TipsPanel.Instance.ShowText("广告未准备好");
            return false;
        }
    }

    void HandleDieShowResult(ShowResult result)
    {
    }

    void HandleReliveShowResult(ShowResult result)
    {
        // Only a finished ad revives the player and adds to the mission's ad count. A skipped or
        // failed ad raises DieEvent instead.
        switch (result)
        {
            case ShowResult.Finished:
                if (ReliveEvent != null) ReliveEvent();
                RecordMissionHandle();
                break;
            case ShowResult.Skipped:
                if (DieEvent != null) DieEvent();
                break;
            case ShowResult.Failed:
                if (DieEvent != null) DieEvent();
                break;
        }
    }

    void HandleMissionShowResult(ShowResult result)
    {
        // ChangeMission gets true only for a finished ad, and false for a skipped or failed one.
        switch (result)
        {
            case ShowResult.Finished:
                if (ChangeMission != null) ChangeMission(true);
                break;
            default:
                if (ChangeMission != null) ChangeMission(false);
                break;
        }
    }

    void HandleBigGoldShowResult(ShowResult result)
    {
        // Same rule as the mission result: BigGoldEvent gets true only when the ad was watched to
        // the end.
        switch (result)
        {
            case ShowResult.Finished:
                if (BigGoldEvent != null) BigGoldEvent(true);
                break;
            default:
                if (BigGoldEvent != null) BigGoldEvent(false);
                break;
        }
    }

    void RecordMissionHandle()
    {
        // Relies on MainController having a player with current mission data. It runs only after a
        // finished revive ad.
        MainController.Instance.MyPlayer.CurMissionDataProcess.PlayAds++;
    }
}
