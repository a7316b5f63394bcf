/*
 * Shows the result of a finished level, with stars earned, energy collected against the level
 * total and the level number, plus quit, restart, next-level and share buttons. When the run
 * unlocked a new level, the buttons are hidden and WatchDramatic starts on a tap of the panel or
 * after three seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SettlementPanel : UIPanelBehaviour
{
    /// <summary>
    /// Holds the four action buttons in the order added in OnAwake, so SetButtonsState can show or
    /// hide them together.
    /// </summary>
    private List<Button> BtnList_ = new List<Button>();
    private Text CoinText_;
    private Text CurLevel_;

    private bool IsUnlockedNewLevel_;


    private GameObject[] StarArr_ = new GameObject[3];


    private Button NextLevelBtn_;
    private GridLayoutGroup Grid_;
    protected override void OnAwake()
    {
        base.OnAwake();

        Grid_ = transform.Find("ButtonGrid").GetComponent<GridLayoutGroup>();
        CoinText_ = transform.Find("Accomplish/Coin/CoinText").GetComponent<Text>();

        Button btn = UIHelper.AddButtonListener(transform, "ButtonGrid/QuitButton", OnQuitClick);
        BtnList_.Add(btn);
        btn = UIHelper.AddButtonListener(transform, "ButtonGrid/RestartButton", OnRestartClick);
        BtnList_.Add(btn);
        NextLevelBtn_ = btn = UIHelper.AddButtonListener(transform, "ButtonGrid/NextLevelButton", OnNextLevelClick);
        BtnList_.Add(btn);
        btn = UIHelper.AddButtonListener(transform, "ButtonGrid/ShareButton", OnShareClick);
        BtnList_.Add(btn);

        // The panel's own Button catches taps on it, and they act only when a new level was
        // unlocked.
        GetComponent<Button>().onClick.AddListener(OnWatchDramaticClick);

        for (int i = 1; i <= 3; i++)
            StarArr_[i - 1] = transform.Find("Accomplish/StarPanel/" + i).gameObject;


        CurLevel_ = transform.FindChild("Accomplish/TitleText/CurLevel/Value").GetComponent<Text>();
    }

    private void OnWatchDramaticClick()
    {
        if (IsUnlockedNewLevel_)
        {
            GameModeManager.Instance.WatchDramatic();
        }
    }

    private void SetButtonsState(bool state)
    {
        for (int i = 0; i < BtnList_.Count; i++)
        {
            BtnList_[i].gameObject.SetActive(state);
        }
    }

    protected override void OnShow(params object[] args)
    {
        base.OnShow(args);
        ShowStar();
        // Shows collected energy against the level total, e.g. "35/50".
        CoinText_.text = string.Format("{0}/{1}", MainController.Instance.Energy, LevelObstacleLayer.AllSpawnEnergy);
        // args[0] must be a bool telling whether a new level was unlocked.
        IsUnlockedNewLevel_ = (bool)args[0];
        if (IsUnlockedNewLevel_)
        {
            // Invoke finds the method by its name string, so renaming OnWatchDramaticClick breaks
            // the delayed call; OnClose cancels it with CancelInvoke.
            Invoke("OnWatchDramaticClick", 3);
            SetButtonsState(false);
        }
        else
        {
            SetButtonsState(true);
            // Scene 12 gets no next-level button and uses the three-button spacing.
            bool hasNextLevel = (!(GameModeManager.CurrScene.SceneNo == 12));
            NextLevelBtn_.gameObject.SetActive(hasNextLevel);
            Grid_.spacing = new Vector2(hasNextLevel ? Def.SpacingFor4Button : Def.SpacingFor3Button, Grid_.spacing.y);
        }
        CurLevel_.text = GameModeManager.CurrScene.SceneNo.ToString();
    }
    protected override void OnClose()
    {
        base.OnClose();
        CancelInvoke();
    }
    public void ShowStar()
    {

        int star = GameModeManager.Instance.GetRunningStar();
        // A star is active when its position is within the earned count, e.g. 2 stars shows the
        // first two and hides the third.
        for (int i = 1; i <= StarArr_.Length; i++)
        {
            StarArr_[i - 1].SetActive(i <= star);
        }
    }

    private void OnQuitClick()
    {
        MainController.Instance.QuitToMain();
    }

    private void OnRestartClick()
    {
        MainController.Instance.Restart();
    }

    private void OnNextLevelClick()
    {
        MainController.Instance.StartNextLevel();
    }

    private void OnShareClick()
    {
        // Only level and infinite modes share, with a message carrying the passed level count or
        // the distance flown; other modes do nothing.
        switch (GameModeManager.CurrMode.GameModeType)
        {
            case GameDef.EGameModeType.NoneMode:
                break;
            case GameDef.EGameModeType.Level:
                GeneralSharing.Instance.Share(true, Application.productName + ".png",
                    string.Format("I have unlocked the Level {0} in Fairy in Wonderland. Come on and play with me!", PlayerSys.GetPassedLevel()));
                break;
            case GameDef.EGameModeType.Sprint:
                break;
            case GameDef.EGameModeType.Infinite:
                GeneralSharing.Instance.Share(true, Application.productName + ".png",
                    string.Format("I have flied for {0}M in Fairy in Wonderland in endless mode. Come on and challenge me！", GameModeManager.CurrScene.CurrentDistance())
                   );
                break;
            case GameDef.EGameModeType.Dungeon:
                break;
        }
    }
}
