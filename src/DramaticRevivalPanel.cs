/*
 * Offers a paid revive after a failed round. OnShow fills in the player's coins and the revive
 * cost, and starts a 4-second timer that finishes the round. Reviving checks coins against the
 * displayed cost, spends them, closes the panel and revives the player. OnClose stops all
 * coroutines.
 */
using UnityEngine;

using UnityEngine.UI;

public class DramaticRevivalPanel : UIPanelBehaviour
{
    Text ReviveText_;

    Text AmountCoinText_;

    protected override void OnAwake()
    {
        base.OnAwake();
        var button = UIHelper.AddButtonListener(transform, "ReviveButton", OnReviveClick);
        ReviveText_ = button.transform.Find("CoinText").GetComponent<Text>();

        AmountCoinText_ = transform.Find("CoinPanel/AmountCoin").GetComponent<Text>();
    }

    protected override void OnShow(params object[] args)
    {
        base.OnShow(args);
        AmountCoinText_.text = PlayerSys.GetCoin().ToString();
        ReviveText_.text = PlayerSys.ReviveNeedCoin.ToString();
        StartCoroutine(WaitForRevive());
    }

    System.Collections.IEnumerator WaitForRevive()
    {

        // The round ends unless OnClose stops this coroutine first.
        yield return new WaitForSeconds(4);
        MainController.Instance.Finish();
    }

    protected override void OnClose()
    {
        base.OnClose();
        StopAllCoroutines();
    }

    void OnReviveClick()
    {
        // The cost is parsed back from the button text that OnShow set from ReviveNeedCoin.
        if (PlayerSys.GetCoin() < ReviveText_.text.ToInt())
        {
            UIController.Instance.MessageBox(LocalizationManager.Instance.GetCurLocal(100));
        }
        else
        {
            PlayerSys.SpendCoin(ReviveText_.text.ToInt());
            // Closing stops the pending WaitForRevive, so the round goes on instead of finishing.
            UIManager.Instance.ClosePanel<DramaticRevivalPanel>(true);
            MainController.Instance.NormalRevive();
        }
    }
}
