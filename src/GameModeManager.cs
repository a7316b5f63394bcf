using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameDef;

/// <summary>
/// Runs the game modes that sit beside it on the same object (Endless, Level, Sprint, Dungeon):
/// which one plays, the run's coins and energy, pausing, reviving, saving the result, and the
/// switches into and out of the dungeons.
/// </summary>
public class GameModeManager : MonoBehaviour
{
    public static GameModeManager Instance { get; private set; }

    /// <summary>
    /// The mode being played, or last played; null before the first run.
    /// </summary>
    public static BaseGameMode CurrMode { get; private set; }

    public static BaseScene CurrScene
    {
        get { return CurrMode == null ? null : CurrMode.CurrScene; }
    }

    /// <summary>
    /// The chosen mode, set before a run starts.
    /// </summary>
    public static EGameModeType GameModeType { get; set; }

    /// <summary>
    /// Set by the first portal contact of a run, so the coin dungeon is entered once.
    /// </summary>
    public static bool IsJoinCoinDungeon;

    /// <summary>
    /// True while the statue scene plays after a level is unlocked.
    /// </summary>
    public static bool WatchingDramatic { get; private set; }

    public EDungeonSceneType DungeonSceneType
    {
        get { return DungeonMode_.CurrDungeonType; }
    }

    private InfiniteMode InfiniteMode_;
    private LevelMode LevelMode_;
    private SprintMode SprintMode_;
    private DungeonMode DungeonMode_;
    private GrayscaleEffect Grayscale_;
    private List<EDungeonSceneType> EnabledDungeons_ = new List<EDungeonSceneType>();

    private int CollectedCoins_;
    private int SavedCoins_;
    private int Energy_;

    void Awake()
    {
        Instance = this;
        InfiniteMode_ = GetComponent<InfiniteMode>();
        LevelMode_ = GetComponent<LevelMode>();
        SprintMode_ = GetComponent<SprintMode>();
        DungeonMode_ = GetComponent<DungeonMode>();
    }

    void Start()
    {
        Grayscale_ = Camera.main.GetComponent<GrayscaleEffect>();
        Grayscale_.enabled = false;
    }

    #region 模式切换
    public void EnterEndless()
    {
        GameModeType = EGameModeType.Infinite;
        MainController.Instance.StartScene(() =>
        {
            CurrMode = InfiniteMode_;
            InfiniteMode_.Enable();
        });
    }

    public void Load(int level)
    {
        CurrMode = LevelMode_;
        LevelMode_.Enable(level);
    }

    /// <summary>
    /// The loaded scene starts moving behind the mask; MainController shows the HUD or the
    /// blessing panel.
    /// </summary>
    public void StartScene()
    {
        CollectedCoins_ = 0;
        SavedCoins_ = 0;
        Energy_ = 0;
        IsJoinCoinDungeon = false;
        GameManager.CanPause = false;
        CurrScene.SetPauseState(false);
        CurrScene.StartGenerate();
        MainController.Instance.MyPlayer.OnSceneChanged();
        AudioManager.Instance.ChangeMusic(AudioManager.Instance.fightMusic);
    }

    public void Restart()
    {
        if (CurrMode == DungeonMode_)
        {
            DungeonMode_.Disable();
            EnabledDungeons_.Clear();
            CurrMode = InfiniteMode_;
            CurrScene.transform.localPosition = Vector3.zero;
        }
        CollectedCoins_ = 0;
        SavedCoins_ = 0;
        Energy_ = 0;
        IsJoinCoinDungeon = false;
        ResetGrayscaleEffect();
        CurrScene.Restart();
        MainController.Instance.MyPlayer.OnSceneChanged();
    }

    /// <summary>
    /// Back on the title screen the run's music stops; the last mode stays current until the next
    /// run sets another.
    /// </summary>
    public void QuitToMain()
    {
        IsJoinCoinDungeon = false;
        AudioManager.Instance.ChangeMusic(null);
        RuneManager.Instance.Reset();
        EventDispatcher.TriggerEvent(GameEvent.ViewEvent.GameReadyBtnEnable, true);
    }

    public void DisableAllMode()
    {
        InfiniteMode_.Disable();
        LevelMode_.Disable();
        SprintMode_.Disable();
        DungeonMode_.Disable();
        EnabledDungeons_.Clear();
    }
    #endregion

    #region 暂停与复活
    public void PauseScene()
    {
        CurrScene.SetPauseState(true);
        CurrScene.GamePause();
        MainController.Instance.MyPlayer.SetPauseState(true);
        MainController.Instance.SetInputEnable(false);
    }

    /// <summary>
    /// The pause panel closes and play goes on after the 3-2-1 count.
    /// </summary>
    public void ResumeScene()
    {
        UIManager.Instance.ClosePanel<PausePanel>(true);
        GameManager.CanPause = false;
        UIController.Instance.CoundDown(() =>
        {
            GameManager.CanPause = true;
            CurrScene.SetPauseState(false);
            CurrScene.GameResume();
            MainController.Instance.MyPlayer.SetPauseState(false);
            MainController.Instance.SetInputEnable(true);
        });
    }

    public void RevivePlayer()
    {
        CurrScene.ContinueGeneration();
        MainController.Instance.MyPlayer.Revive();
    }

    /// <summary>
    /// Keeps the run's best distance and grade and banks the coins collected since the last save.
    /// </summary>
    public void SaveData()
    {
        PlayerSys.UpdateBestDistance();
        int grade = GameModeType == EGameModeType.Level ? Energy_ : CurrScene.CurrentDistance();
        PlayerSys.GetBestGrade(CurrScene.SceneNo, grade, GameModeType);
        PlayerSys.AddCoin(CollectedCoins_ - SavedCoins_);
        SavedCoins_ = CollectedCoins_;
        ArchiveManager.Instance.SaveArchive();
    }
    #endregion

    #region 收集
    public void CollectCoin(ref Vector2 contactPoint)
    {
        CollectedCoins_ += MainController.Instance.MyPlayer.CoinMultiplicator;
        MainController.Instance.UpdateCoin(CollectedCoins_);
        CurrScene.AddCoinParticle(ref contactPoint);
    }

    public void CollectEnergy(ref Vector2 contactPoint)
    {
        Energy_ += 1;
        MainController.Instance.UpdateEnergy(Energy_);
        CurrScene.AddCoinParticle(ref contactPoint);
    }

    public void Collision(string obstacleName, ref Vector2 contactPoint)
    {
        CurrScene.AddExplosionParticle(ref contactPoint);
    }

    /// <summary>
    /// A power-up is named after the item it starts.
    /// </summary>
    public void PickupItem(string itemName, ref Vector2 contactPoint)
    {
        CurrScene.UseItem(itemName.ToItemType());
    }

    public void MissionAward(int coin)
    {
        CollectedCoins_ += coin;
    }

    public int GetCollectedCoins()
    {
        return CollectedCoins_;
    }

    /// <summary>
    /// One star for each of the level's star conditions that the energy collected reaches; a
    /// completed level keeps its best count.
    /// </summary>
    public int GetRunningStar()
    {
        int star = 0;
        List<int> conditions = GlobalConfig.GetProtoStarCommentCondition(CurrScene.SceneNo);
        if (conditions != null)
        {
            for (int i = 0; i < conditions.Count; i++)
            {
                if (Energy_ >= conditions[i])
                {
                    star++;
                }
            }
        }
        if (Player.IsCompletedLevel)
        {
            PlayerSys.RecordLevelStar(CurrScene.SceneNo, star);
            ArchiveManager.Instance.SaveArchive();
        }
        return star;
    }

    /// <summary>
    /// A deity blessing (EBlessingType): the speed blessing, the one the game gives, starts the
    /// Speed item.
    /// </summary>
    public void Blessing(int blessingType)
    {
        if ((EBlessingType)blessingType == EBlessingType.SpeedBlessing)
        {
            CurrScene.UseItem(EItemType.Speed);
        }
    }
    #endregion

    #region 祭坛与神像
    public void WatchAltar(int level)
    {
        Altar altar = transform.Find("Altar").GetComponent<Altar>();
        altar.gameObject.SetActive(true);
        altar.Active(level);
    }

    public void WatchDramatic()
    {
        StartCoroutine(DoWatchDramatic());
    }

    IEnumerator DoWatchDramatic()
    {
        WatchingDramatic = true;
        UIController.Instance.ShowAlphaMask();
        yield return new WaitForSeconds(1f);
        UIManager.Instance.ClosePanel<SettlementPanel>(true);
        transform.Find("Altar").GetComponent<Altar>().Reset();
        MainController.Instance.WatchDramatic();
        MainController.Instance.RaiseStatue();
        yield return new WaitForSeconds(GameReadyScene.GetStatuePlayDelay());
        WatchingDramatic = false;
        MainController.Instance.ReturnToStatue();
    }
    #endregion

    #region 地下城
    /// <summary>
    /// The Endless scene is put aside and the dungeon, enabled on its first entry, takes over.
    /// </summary>
    public void EnterDungeonByType(EDungeonSceneType sceneType)
    {
        InfiniteMode_.EnterDungeon();
        CurrMode = DungeonMode_;
        if (!EnabledDungeons_.Contains(sceneType))
        {
            DungeonMode_.Enable(sceneType);
            EnabledDungeons_.Add(sceneType);
        }
        DungeonMode_.EnterByType(sceneType);
    }

    public void ExitFromDungeon()
    {
        DungeonMode_.Exit();
        CurrMode = InfiniteMode_;
        InfiniteMode_.ExitFromDungeon();
    }
    #endregion

    #region 画面效果
    public void GrayGradient()
    {
        Grayscale_.enabled = true;
        Grayscale_.GrayGradient(1f, true);
    }

    public void GradientGrayscaleEffect(bool fadeIn)
    {
        Grayscale_.enabled = true;
        Grayscale_.GrayGradient(1f, fadeIn);
    }

    public void ResetGrayscaleEffect()
    {
        Grayscale_.StopAllCoroutines();
        Grayscale_.grayScaleAmount = 0f;
        Grayscale_.enabled = false;
    }

    public void SetDistortion(bool state)
    {
        Camera.main.transform.Find("Distortion").gameObject.SetActive(state);
    }
    #endregion
}
