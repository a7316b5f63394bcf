using System.Collections;
using UnityEngine;

/// <summary>
/// Offered on the first crash of an Endless run: revive for coins, or revive by watching an ad. A
/// skipped or failed ad, the close button, or five seconds without a choice go on to the
/// results.
/// </summary>
public class EndlessRevivalPanel : UIPanelBehaviour
{
    protected override void OnAwake()
    {
        base.OnAwake();
        UIHelper.AddButtonListener(transform, "ReviveButton", OnReviveClick);
        UIHelper.AddButtonListener(transform, "AdReviveButton", OnAdReviveClick);
        UIHelper.AddButtonListener(transform, "CloseButton", GiveUp);
    }

    protected override void OnShow(params object[] args)
    {
        base.OnShow(args);
        UnityAdsManager.Instance.ReliveEvent = Revive;
        UnityAdsManager.Instance.DieEvent = GiveUp;
        StartCoroutine(WaitForRevive());
    }

    protected override void OnClose()
    {
        base.OnClose();
        StopAllCoroutines();
    }

    IEnumerator WaitForRevive()
    {
        yield return new WaitForSeconds(5f);
        GiveUp();
    }

    /// <summary>
    /// The revive costs PlayerSys.ReviveNeedCoin; with too few coins only a message is shown and
    /// nothing is spent.
    /// </summary>
    void OnReviveClick()
    {
        if (PlayerSys.GetCoin() < PlayerSys.ReviveNeedCoin)
        {
            UIController.Instance.MessageBox(LocalizationManager.Instance.GetCurLocal(100));
        }
        else
        {
            PlayerSys.SpendCoin(PlayerSys.ReviveNeedCoin);
            Revive();
        }
    }

    void OnAdReviveClick()
    {
        StopAllCoroutines();
        if (!UnityAdsManager.Instance.ShowReliveAd())
        {
            StartCoroutine(WaitForRevive());
        }
    }

    void Revive()
    {
        UIManager.Instance.ClosePanel<EndlessRevivalPanel>(true);
        MainController.Instance.NormalRevive();
    }

    /// <summary>
    /// The revive is used up, so the crash screen now takes the finish path.
    /// </summary>
    void GiveUp()
    {
        UIManager.Instance.ClosePanel<EndlessRevivalPanel>(true);
        UIController.Instance.ShowCrashScreen();
    }
}
