using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Result of a run: distance, coins (energy in Level mode) and the bests, with restart and quit.
/// </summary>
public class FinishPanel : UIPanelBehaviour
{
    private Text DistanceText_;
    private Text CoinText_;
    private Text BestDistanceText_;
    private Text BestCoinText_;

    protected override void OnAwake()
    {
        base.OnAwake();
        DistanceText_ = transform.Find("Distance/Text").GetComponent<Text>();
        CoinText_ = transform.Find("Coin/Text").GetComponent<Text>();
        BestDistanceText_ = transform.Find("BestDistance/Text").GetComponent<Text>();
        BestCoinText_ = transform.Find("BestCoin/Text").GetComponent<Text>();
        UIHelper.AddButtonListener(transform, "ButtonGrid/RestartButton", OnRestartClick);
        UIHelper.AddButtonListener(transform, "ButtonGrid/QuitButton", OnQuitClick);
    }

    /// <summary>
    /// Reads the run before MainController.Finish clears its counters.
    /// </summary>
    protected override void OnShow(params object[] args)
    {
        base.OnShow(args);
        bool isLevel = GameModeManager.GameModeType == GameDef.EGameModeType.Level;
        DistanceText_.text = GameModeManager.CurrScene.CurrentDistance() + " m";
        CoinText_.text = (isLevel ? MainController.Instance.Energy : MainController.Instance.Coin).ToString();
        BestDistanceText_.text = PlayerSys.GetBestDistance() + " m";
        BestCoinText_.text = isLevel ? string.Empty : MainController.Instance.GetInfniteBestCoin().ToString();
    }

    private void OnRestartClick()
    {
        MainController.Instance.Restart();
    }

    private void OnQuitClick()
    {
        MainController.Instance.QuitToMain();
    }
}
