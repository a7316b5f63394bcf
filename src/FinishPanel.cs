using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Result of a run: distance, coins (energy in Level mode) and the bests, with restart, quit and
/// share.
/// </summary>
public class FinishPanel : UIPanelBehaviour
{
    private Text DistanceText_;
    private Text CoinText_;
    private Text BestDistanceText_;
    private Text BestCoinText_;
    private int Distance_;

    protected override void OnAwake()
    {
        base.OnAwake();
        DistanceText_ = transform.Find("Distance/Text").GetComponent<Text>();
        CoinText_ = transform.Find("Coin/Text").GetComponent<Text>();
        BestDistanceText_ = transform.Find("BestDistance/Text").GetComponent<Text>();
        BestCoinText_ = transform.Find("BestCoin/Text").GetComponent<Text>();
        UIHelper.AddButtonListener(transform, "ButtonGrid/RestartButton", OnRestartClick);
        UIHelper.AddButtonListener(transform, "ButtonGrid/QuitButton", OnQuitClick);
        UIHelper.AddButtonListener(transform, "ButtonGrid/ShareButton", OnShareClick);
    }

    /// <summary>
    /// Reads the run before MainController.Finish clears its counters.
    /// </summary>
    protected override void OnShow(params object[] args)
    {
        base.OnShow(args);
        bool isLevel = GameModeManager.GameModeType == GameDef.EGameModeType.Level;
        Distance_ = GameModeManager.CurrScene.CurrentDistance();
        DistanceText_.text = Distance_ + " m";
        CoinText_.text = (isLevel ? MainController.Instance.Energy : MainController.Instance.Coin).ToString();
        BestDistanceText_.text = PlayerSys.GetBestDistance() + " m";
        BestCoinText_.text = isLevel ? string.Empty : MainController.Instance.GetInfniteBestCoin().ToString();
    }

    private void OnRestartClick()
    {
        MainController.Instance.Restart();
    }

    /// <summary>
    /// Shares a screenshot with the Endless run's distance, or the plain message after any other run.
    /// </summary>
    private void OnShareClick()
    {
        GeneralSharing.Instance.Share(true, Application.productName + ".png",
            GameModeManager.GameModeType == GameDef.EGameModeType.Infinite ? string.Format(ShareDef.EndlessContent, Distance_) : ShareDef.LoseContent);
    }

    private void OnQuitClick()
    {
        MainController.Instance.QuitToMain();
    }
}
