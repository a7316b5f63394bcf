/*
 * Scene-wide singleton that drives a run's lifecycle. It caches scene and UI references in Awake
 * and starts a run through StartScene and a timed mask transition. It tracks the run's distance,
 * coins, percent and energy, pushing changes to the UI controller. It also handles death, revive,
 * level completion and the various ways of leaving a run. InPlayMode gates StartScene, so every
 * exit path clears it before another run can start. GameReadyState moves Begin, Middle, End during
 * the start transition, and the revive counters are refilled to one whenever a run starts or
 * restarts.
 */
using UnityEngine;
using System.Collections;

public class MainController : MonoBehaviour
{
    /* 大佛充满光的那一点所在的X坐标 */
    const float WatchStatuePosX_ = -12.75f;

    /* 静态成员 */
    public static MainController Instance { get; private set; }

    Player MyPlayer_;
    
    public bool InPlayMode = false; // 如果正在游戏中? (而不是游戏开始前)
    TextMesh Scoreboard_;

    InputManager InputMgr_;
    UIController UIController_;
    GameModeManager GameModeMgr_;
    GameReadyScene GameReadyScene_;
    Animator MaskScene_;
    Camera MainCamera_;

    int Distance_;
    int Coin_;
    int Percent_;
    int Energy_;
    bool HaveCoinMission_;
    bool HaveDistMission_;

    /// <summary>
    /// Normal revives left in the current run. StartScene and Restart set it to 1, and NormalRevive
    /// spends one.
    /// </summary>
    int NormalRevive_;

    int StrengthenRevive_;

    public static GameDef.EGameModeType LastPlayMode;

    /* 属性 */
    public static EGameReadyState GameReadyState { get; private set; }
    public bool HaveCoinMission
    {
        set
        {
            HaveCoinMission_ = value;
            // Cancelling first means that setting true twice does not stack two repeating checks,
            // and setting false stops the running one. CheckCoinMission is called by name, first
            // after 10 s and then every 2 s.
            CancelInvoke( "CheckCoinMission" );
            if( value )
            {
                InvokeRepeating( "CheckCoinMission", 10, 2 );
            }
        }

        get
        {
            return HaveCoinMission_;
        }
    }
    public bool HaveDistMission
    {
        set
        {
            HaveDistMission_ = value;
            CancelInvoke( "CheckDistMission" );
            // Follows the same pattern as HaveCoinMission, but CheckDistMission repeats every
            // second after the first 10 s.
            if( value )
            {
                InvokeRepeating( "CheckDistMission", 10, 1 );
            }
        }

        get
        {
            return HaveDistMission_;
        }
    }
    public Player MyPlayer
    {
        get
        {
            // Searches all objects tagged Player and keeps the first one that carries a Player
            // component. If none has one, the field stays null and the search reruns on the next
            // read.
            if( null == MyPlayer_ )
            {
                GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
                for( int i = 0; i < players.Length; ++i )
                {
                    MyPlayer_ = players[i].GetComponent<Player>();
                    if( null != MyPlayer_ )
                    {
                        break;
                    }
                }
            }
            return MyPlayer_;
        }
    }

    public int Percent
    {
        get
        {
            return Percent_;
        }
        private set
        {
            // Unchanged values return early, so the UI is updated only on a real change. Coin and
            // Energy below push every write.
            if( value == Percent_ )
            {
                return;
            }
            Percent_ = value;
            UIController_.UpdatePercent( value );
        }
    }

    public int Distance
    {
        get
        {
            return Distance_;
        }
        private set
        {
            if( value == Distance_ )
            {
                return;
            }
            Distance_ = value;
            UIController_.UpdateDist( value );
        }
    }

    public int Coin
    {
        get
        {
            return Coin_;
        }
        set
        {
            Coin_ = value;
            UIController_.UpdateMainUICoin( value );
        }
    }

    public int Energy
    {
        get
        {
            return Energy_;
        }
        private set
        {
            Energy_ = value;
            UIController_.UpdateMainUIEnergy( value );
        }
    }

    public bool CanRevive
    {
        get;
        set;
    }
          
    public bool CanNormalRevive
    {
        get 
        { 
            return NormalRevive_ > 0; 
        }
    }

    public bool CanStrengthenRevive
    {
        get
        {
            return StrengthenRevive_ > 0;
        }
    }

    /// <summary>
    /// Sets the singleton and resolves children by fixed hierarchy paths. If a child is renamed,
    /// Find returns null and the following GetComponent throws. The input manager starts disabled
    /// until StartScene, Restart or a quit path enables it.
    /// </summary>
    void Awake()
    {
        Instance = this;

        Canvas panelCanvas = UIManager.Instance.PanelCanvas;
        InputMgr_ = panelCanvas.transform.Find( "InputManager" ).GetComponent<InputManager>();
        InputMgr_.gameObject.SetActive( false );
        GameModeMgr_ = transform.Find("Scenes").GetComponent<GameModeManager>();
        UIController_ = panelCanvas.GetComponent<UIController>();
        Scoreboard_ = transform.Find( "Scenes/GameReadyScene/LoginAnimation/DistanceSign/DistanceText" ).GetComponent<TextMesh>();
        GameReadyScene_ = transform.Find( "Scenes/GameReadyScene" ).GetComponent<GameReadyScene>();

        MainCamera_ = Camera.main;
        MaskScene_ = MainCamera_.transform.Find( "MaskScene" ).GetComponent<Animator>();
    }

    void Start()
    {
        Scoreboard_.text = PlayerSys.GetBestDistance().ToString() + " m";
    }

    /// <summary>
    /// Timeline from the call: the main UI is hidden and the mask shown, onSemitransparent fires at
    /// 2.5 s, and at 3.5 s the branch fires onOpcity and moves the camera to (0, 0, -13), with
    /// onTweenFinished at 4.3 s. The first branch stops spawning, hides the mask at 5.15 s and
    /// opens the bless panel. The other branch brings the main UI back at 4.3 s and hides the mask
    /// at 6.07 s.
    /// </summary>
    IEnumerator DoEnableMaskScene( System.Action onSemitransparent, System.Action onOpcity, System.Action onTweenFinished )
    {
        MainUIPanel.Instance.gameObject.SetActive( false );
        MaskScene_.gameObject.SetActive( true );

        yield return new WaitForSeconds( 2.5f );

        if( null != onSemitransparent )
        {
            onSemitransparent();
        }

        yield return new WaitForSeconds( 1);
        // This condition matches the one in StartScene that hides the main UI early, so in the
        // bless branch the main UI stays hidden.
        if( PlayerSys.GetCoin() >= StartBlessSys.StartBlessCoin && GameModeManager.GameModeType == GameDef.EGameModeType.Infinite )
        {
            if( null != onOpcity )
            {
                onOpcity();
            }
            Camera.main.transform.position = new Vector3( 0, 0, -13 );
            yield return new WaitForSeconds( 0.8f );
            if( null != onTweenFinished )
            {
                onTweenFinished();
            }
            GameModeManager.CurrScene.StopSpawnItem();
            GameModeManager.CurrScene.StopSpawnObstacle();
            yield return new WaitForSeconds( 0.85f );

            MaskScene_.gameObject.SetActive( false );
            //必须在gameReadyScene开始动画之前，否则会不符合逻辑
            StartBlessPanel.Instance.Show();
            StartCoroutine( DoStartBless() );
            yield return 0;
        }
        else
        {
            if( null != onOpcity )
            {
                onOpcity();
            }
            Camera.main.transform.position = new Vector3( 0, 0, -13 );
            yield return new WaitForSeconds( 0.8f );

            if( null != onTweenFinished )
            {
                onTweenFinished();
            }

            MainUIPanel.Instance.gameObject.SetActive( true );

            yield return new WaitForSeconds( 1.77f );
            MaskScene_.gameObject.SetActive( false );

            //显示mission
            if( GameModeManager.CurrMode.GameModeType == GameDef.EGameModeType.Infinite )
            {
                MainUIPanel.Instance.ShowMission();
            }
            else
            {
                MainUIPanel.Instance.SetCanPause();
            }
            yield return 0;
        }
    }

    /// <summary>
    /// Polls the bless panel every 0.5 s and stops as soon as the panel is closed. delayTime is
    /// raised before each wait, and the loop runs while it is at most 5. If the panel is left open,
    /// that gives 11 waits, about 5.5 s, before the panel is forced closed and obstacle and item
    /// spawning resume.
    /// </summary>
    IEnumerator DoStartBless()
    {
        float delayTime = 0;
        while( delayTime <= 5 )
        {
            delayTime += 0.5f;
            
            if( !StartBlessPanel.Instance.gameObject.activeSelf )
            {
                break;
            }
            yield return new WaitForSeconds( 0.5f );
            
        }
        StartBlessPanel.Instance.gameObject.SetActive( false );
        GameModeManager.CurrScene.StartSpawnObstacle();
        GameModeManager.CurrScene.StartSpawnItem();
    }

    IEnumerator DoShowCrashScreen()
    {
        yield return new WaitForSeconds( 2.0f );
        UIController.Instance.ShowCrashScreen();
    }

    /// <summary>
    /// Reads archive slot 0. If the current run's coins beat the stored best, the best is replaced
    /// and the archive is saved before the value is returned. Example: with a stored 300 and Coin
    /// 450, it saves and returns 450; with Coin 200 it returns 300 and does not save.
    /// </summary>
    public int GetInfniteBestCoin()
    {
        ArchiveDef.ArchiveData archiveData = ArchiveManager.Instance.GetArchiveData( 0 );
        if( Coin > archiveData.InfniteBestCoin )
        {
            archiveData.InfniteBestCoin = Coin;
            ArchiveManager.Instance.SaveArchive();
        }
        return archiveData.InfniteBestCoin;
    }

    public void ShowMesstionPanel()
    {
        MissionPanel.Instance.InfiniteGameEndShow();
    }

    public void ShowBigGoldPanel()
    {
        BigCoinPanel.Instance.Show();
    }

    public void Finish()
    {
        UIManager.Instance.ShowPanel<FinishPanel>();
        Scoreboard_.text = PlayerSys.GetBestDistance() + " m";
        ResetData();
    }


    public void ShowCrashScreen()
    {
        StartCoroutine( DoShowCrashScreen() );
    }

    public void OnGameReadyPanelShow()
    {
        GameReadyScene_.SetPlaySpriteState( true );
    }

    public void OnGameReadyPanelHide()
    {
        GameReadyScene_.SetPlaySpriteState( false );
    }

    public void UpdateDistance( int newDist )
    {
        Distance = newDist;
    }

    public void UpdateCoin( int newCoins )
    {
        Coin = newCoins;
    }

    public void UpdateEnergy( int value )
    {
        Energy = value;
    }

    public void UpdatePercent( int valule )
    {
        Percent = valule;
    }

    /// <summary>
    /// A negative amount is only logged and is still passed on. Coin is then reread from the game
    /// mode manager's collected total rather than summed here, so the HUD shows whatever that total
    /// is.
    /// </summary>
    public void AddCoin( int coin )
    {
        if( coin < 0 )
        {
            Debugger.Log( "金币设置出错", DebugType.Error );
        }

        GameModeMgr_.MissionAward( coin );
        Coin = GameModeMgr_.GetCollectedCoins();
    }

    /// <summary>
    /// Unlike AddCoin, this updates the stored player balance and the shop display, leaving the
    /// run's Coin untouched.
    /// </summary>
    public void AddCoinAmount( int coin )
    {
        if( coin < 0 )
        {
            Debugger.Log( "金币设置出错", DebugType.Error );
        }
        PlayerSys.AddCoin( coin );
        UIController_.UpdateShopPanelCoin( PlayerSys.GetCoin() );
    }

    /// <summary>
    /// The player's state machine goes back to running, the revive item is consumed, then the scene
    /// and the manager revive the player. The archive is saved after that, and audio comes last.
    /// StopCoroutine with a string stops only coroutines started under that name on this component.
    /// </summary>
    public void RevivePlayer()
    {
        MyPlayer.FsmInstance.ChangeState( RunningState.Instance );
       
        
        GameModeManager.CurrScene.UseItem( GameDef.EItemType.Revive );
        GameModeManager.CurrScene.RevivePlayer();
        GameModeManager.Instance.RevivePlayer();

        StopCoroutine( "DoRevive" );
        //保存一次archive
        ArchiveManager.Instance.SaveArchive();

        AudioManager.Instance.RevivePlayer();
    }

    public void SetInputEnable( bool state )
    {
        InputMgr_.gameObject.SetActive( state );
    }

    public void ShowGameReadyLogin()
    {
        GameReadyScene_.ShowLogo();
    }

    public void CloseLogo()
    {
        GameReadyScene_.CloseLogo();
    }

    public void IncreaseLogoPlayAnimSpeed()
    {
        GameReadyScene_.ShowPlay();
    }

    public void SetMaskSceneState( bool state )
    {
        MaskScene_.gameObject.SetActive( state );
    }

    public void EnableMaskScene( System.Action onAlphaPoint5 = null, System.Action onAlpha1 = null, System.Action onTweenFinished = null )
    {
        StartCoroutine( DoEnableMaskScene( onAlphaPoint5, onAlpha1, onTweenFinished ) );
    }

    /// <summary>
    /// Does nothing when no normal revive is left. Example: a run starts with 1, so the first call
    /// revives and drops it to 0. CanNormalRevive then turns false and a second call returns at the
    /// guard.
    /// </summary>
    public void NormalRevive()
    {
        if( NormalRevive_ <= 0 )
        {
            return;
        }

        UIManager.Instance.ShowPanel<MainUIPanel>();
        RevivePlayer();
        
        //计算如果角色有吸附过金币，那么重新添加吸附金币碰撞体
        if( MyPlayer.DeadAbCoin )
        {
            MyPlayer.SetAdsorbCoinCollider( true );
            MyPlayer.DeadAbCoin = false;
        }
        NormalRevive_--;
    }

    public void StrengthenRevive()
    {
        if( StrengthenRevive_ <= 0 )
        {
            return;
        }
    }

    /// <summary>
    /// In Infinite mode, the run's coins and distance are copied into the player's mission progress
    /// before anything resets them. Pausing and input are then switched off while the scene greys
    /// out.
    /// </summary>
    public void OnPlayerDie()
    {
        MyPlayer.OnDie();

        if( GameModeManager.GameModeType == GameDef.EGameModeType.Infinite )
        {
            MyPlayer.CurMissionDataProcess.Coin = this.Coin;
            MyPlayer.CurMissionDataProcess.Distance = this.Distance;
        }

        GameManager.CanPause = false;
        GameModeManager.Instance.GrayGradient();
        GameModeManager.CurrScene.OnPlayerDie();
        SetInputEnable( false );
    }

    /// <summary>
    /// Marks the start transition as finished and resets the player. It does not touch the HUD
    /// values or InPlayMode.
    /// </summary>
    public void Reset()
    {
        GameReadyState = EGameReadyState.End;

        MyPlayer.Reset();
    }

    /// <summary>
    /// Does nothing while InPlayMode is true, so callers leaving a run clear it first.
    /// EnableMaskScene gets null for the half-transparent step. The second lambda runs at the
    /// opaque point, about 3.5 s in, so loadScene and the scene start happen behind the mask. The
    /// third lambda runs 0.8 s later to set End and activate the player.
    /// </summary>
    public void StartScene( System.Action loadScene )
    {
        if( !InPlayMode )
        {
            NormalRevive_ = 1;
            StrengthenRevive_ = 1;

            
            GameReadyState = EGameReadyState.Begin;
            
            InPlayMode = true;

            SetInputEnable( true );

            UIController.Instance.ShowMainUIPanel();

            // Uses the same test as the bless branch in DoEnableMaskScene, so the main UI shown
            // just above is hidden again for the bless flow.
            if( PlayerSys.GetCoin() >= StartBlessSys.StartBlessCoin && GameModeManager.GameModeType == GameDef.EGameModeType.Infinite )
            {
                MainUIPanel.Instance.gameObject.SetActive( false );
            }

            //角色淡入效果
            MyPlayer.FadeIn();

            if( GameModeManager.GameModeType == GameDef.EGameModeType.Infinite )
            {
                MissionSys.Instance.DestributeMission();
            }

            EnableMaskScene(
                null,
                () =>
                {
                    loadScene();

                    GameReadyState = EGameReadyState.Middle;

                    GameReadyScene_.StartScene();
                    GameModeManager.Instance.StartScene();
                    MyPlayer.ChangeState( ReadyState.Instance );

                }
                , () =>
                {
                    GameReadyState = EGameReadyState.End;
                    
                    MyPlayer.Active();
                }
            );
            
        }

    }

    void ResetData()
    {
        UpdateCoin( 0 );
        UpdateDistance( 0 );
        UpdatePercent( 0 );
        UpdateEnergy( 0 );
    }

    /// <summary>
    /// Resets a run in place without the mask transition. The counters go back to 1, the HUD is
    /// zeroed, and runes, the mode manager, missions and the player are restarted. GameReadyState
    /// is set straight to End. InPlayMode is cleared here, so a later StartScene call is accepted.
    /// </summary>
    public void Restart()
    {
        NormalRevive_ = 1;
        StrengthenRevive_ = 1;
        ResetData();
       
        InPlayMode = false;

        SetInputEnable( true );
        
        RuneManager.Instance.Reset();
        MainUIPanel.Instance.ResetRuneNode();

        UIController.Instance.ShowMainUIPanel();
        GameModeManager.Instance.Restart();

        if( GameModeManager.GameModeType == GameDef.EGameModeType.Infinite )
        {
            MissionSys.Instance.DestributeMission();
        }

        MyPlayer.Restart();

        GameReadyState = EGameReadyState.End;

        //播放新的背景音乐
        AudioManager.Instance.ChangeMusic( AudioManager.Instance.fightMusic );

        //关闭引导界面
        FingerEffect.Instance.Close();

        //重新激活
        Instance.CanRevive = true;
    }

    /// <summary>
    /// 开启关卡.
    /// </summary>
    public void StartNewLevel( int level )
    {
        //设置附魔状态
        MainUIPanel.Instance.ResetRuneNode();
        //关闭引导界面
        FingerEffect.Instance.Close();
        //播放新的背景音乐
        AudioManager.Instance.ChangeMusic( AudioManager.Instance.fightMusic );
        SetGameReadyPlayButtonState( false );
        UIController.Instance.SetMaskScreenState( false );
        UIController.Instance.SetDragScreenState( false );

        // Set before StartScene so that its Infinite checks, and those in DoEnableMaskScene, skip
        // missions and the bless branch.
        GameModeManager.GameModeType = GameDef.EGameModeType.Level;

        StartScene( () =>
        {
            GameModeManager.Instance.Load( level );
        } );
    }

    /// <summary>
    /// 进入下一个关卡.
    /// </summary>
    public void StartNextLevel()
    {
        // Scene numbers 12 and above return without doing anything.
        if( GameModeManager.CurrScene.SceneNo >= 12 )
        {
            return;
        }

        //关闭引导界面
        FingerEffect.Instance.Close();
        //关闭结算界面
        UIManager.Instance.ClosePanel<SettlementPanel>( false );
        // Must be cleared before StartScene, which ignores calls while InPlayMode is true.
        // nextLevel is read before ResetData and the reload; for example, SceneNo 4 loads level 5.
        InPlayMode = false;

        int nextLevel = GameModeManager.CurrScene.SceneNo + 1;

        ResetData();
        MyPlayer.Reset();
        AudioManager.Instance.ChangeMusic( AudioManager.Instance.fightMusic );
        SetGameReadyPlayButtonState( false );
        UIController.Instance.SetMaskScreenState( false );
        UIController.Instance.SetDragScreenState( false );

        GameModeManager.GameModeType = GameDef.EGameModeType.Level;

        StartScene( () =>
        {
            GameModeManager.Instance.DisableAllMode();
            GameModeManager.Instance.Load( nextLevel );
        } );
    }

    /// <summary>
    /// Tears the run down and returns to the ready screen. It allows pausing, zeroes the HUD,
    /// deactivates scene items, clears grayscale, disables all modes, and enables input and the
    /// ready-scene play button.
    /// </summary>
    public void QuitToMain()
    {
        GameManager.CanPause = true;

        ResetData();
        GameReadyScene_.ResetPos();
        GameModeManager.CurrScene.DeactiveAllItems();
        GameModeManager.Instance.ResetGrayscaleEffect();

        InPlayMode = false;

        GameModeManager.Instance.DisableAllMode();
        SetInputEnable( true );
        MyPlayer.Reset();

        GameModeMgr_.QuitToMain();
        GameReadyScene_.QuitToMain();

        SetGameReadyPlayButtonState( true );

        UIManager.Instance.ShowPanel<GameReadyPanel>();
    }

    //提前速冲终点
    public void CompleteSprint()
    {
        //暂停操作，游戏物体停止运动
        SetInputEnable( false );//禁止操作
        GameManager.CanPause = false;
        GameModeManager.CurrScene.DeactiveAllItems();//不删除不会激活物体，如果激活就会产生碰撞，会掉污点
        GameModeManager.CurrScene.StopGeneration();

        UIManager.Instance.ShowPanel<FinishPanel>();
        MyPlayer.CompleteSprint();
    }

    /// <summary>
    /// Stops the run and asks PlayerSys whether the level counts as passed. If it does, the altar
    /// view uses UnlockedLevel minus one. Otherwise the settlement panel shows and ChangeMusic gets
    /// null. The guide effect opens in both cases.
    /// </summary>
    public void CompleteLevel()
    {
        GameManager.CanPause = false;
        GameModeManager.CurrScene.DeactiveAllItems();
        GameModeManager.CurrScene.CompleteLevel();
        GameModeManager.CurrScene.DecelerateSpeedMultiplier( 0.5f, 0, null );

        MyPlayer.CompleteLevel();

        //进入下一个场景
        bool passed = PlayerSys.RecordPassedLevel();//passed会判断是否真正进入下一关
        if( passed )
        {
            GameModeManager.Instance.WatchAltar( PlayerSys.UnlockedLevel - 1 );
        }
        else
        {
            //失败就显示失败界面
            UIManager.Instance.ShowPanel<SettlementPanel>( false );
            AudioManager.Instance.ChangeMusic( null );
        }
            
        FingerEffect.Instance.Open();
    }

    public void SetCameraPosZero()
    {
        // Keeps z and zeroes x and y; for example, (5, 2, -13) becomes (0, 0, -13).
        MainCamera_.transform.position = Vector3.forward * MainCamera_.transform.position.z;
    }

    public void SetCameraPosToStatue()
    {
        // Puts the camera at x -12.75 and y 0, keeping z; for example, z -13 gives (-12.75, 0,
        // -13).
        MainCamera_.transform.position = Vector3.right * WatchStatuePosX_ + Vector3.forward * MainCamera_.transform.position.z;
    }

    public void RaiseStatue()
    {
        GameReadyScene_.RaiseStatue();
        SetMaskSceneState( false );
    }

    public void SetGameReadyPlayButtonState( bool state )
    {
        GameReadyScene_.EnablePlayCollider( state );
    }

    /// <summary>
    /// Tears down the run like QuitToMain, but input is left as it is and no panel is shown. The
    /// camera ends at the statue position instead.
    /// </summary>
    public void WatchDramatic()
    {
        GameReadyScene_.ResetPos();
        GameManager.CanPause = true;
        ResetData();
        GameModeManager.CurrScene.DeactiveAllItems();
        GameModeManager.Instance.ResetGrayscaleEffect();
        MyPlayer.Reset();

        GameModeMgr_.QuitToMain();
        GameReadyScene_.QuitToMain();

        InPlayMode = false;

        GameModeManager.Instance.DisableAllMode();
        SetGameReadyPlayButtonState( true );

        SetCameraPosToStatue();
    }

    /// <summary>
    /// Most of the teardown happens in QuitToMain, which already shows GameReadyPanel. Afterwards
    /// this enables screen dragging, which QuitToMain leaves alone.
    /// </summary>
    public void ReturnToStatue()
    {
        GameManager.CanPause = true;
        ResetData();
        GameModeManager.CurrScene.DeactiveAllItems();
        GameModeManager.Instance.ResetGrayscaleEffect();

        QuitToMain();
        
        InPlayMode = false;
        GameModeManager.Instance.DisableAllMode();
        UIController.Instance.SetDragScreenState( true );
        SetGameReadyPlayButtonState(true);

        UIManager.Instance.ShowPanel<GameReadyPanel>();
    }

    public void ChangeClothes( int roleID )
    {
        //更新player数据
        PlayerSys.ActiveRole( roleID );
    }

    /// <summary>
    /// 返回关卡选择界面
    /// </summary>
    public void QuitToChooseLevel()
    {
        // Tears down the run like QuitToMain, but it also enables screen dragging and opens
        // ChooseLevelPanel instead of GameReadyPanel.
        GameManager.CanPause = true;

        ResetData();
        GameModeManager.CurrScene.DeactiveAllItems();
        GameModeManager.Instance.ResetGrayscaleEffect();

        InPlayMode = false;

        GameModeManager.Instance.DisableAllMode();
        UIController.Instance.SetDragScreenState( true );
        SetGameReadyPlayButtonState( true );
        SetInputEnable( true );
        MyPlayer.Reset();

        GameModeMgr_.QuitToMain();
        GameReadyScene_.QuitToMain();
        UIManager.Instance.ShowPanel<ChooseLevelPanel>();
    }
}
