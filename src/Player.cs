/*
 * Controls the player object. A StateMachine<Player> is created in Awake and ticked from Update
 * through FsmInstance.Execute. The public Running step turns the held-or-released input stored by
 * UpdateInput into a vertical speed via MoveUp or MoveDown, then moves and tilts the transform.
 * Trigger contacts are routed by tag to handlers that collect coins, energy, power-ups and big
 * gold, and count mission progress in CurMissionDataProcess. The obstacle handler decides whether
 * a hit is absorbed or sends the machine to DieState. Restart, Reset, Revive and the dungeon and
 * avatar methods return the shared timer, speed, rotation, colliders, particles and avatar to a
 * known state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour
{
    #region FSM

    /// <summary>
    /// UpdateInput stores here whether input is held, and Running reads it to choose MoveUp or
    /// MoveDown. Idle has no case there, so the player keeps drifting at its current Speed_.
    /// </summary>
    [NonSerialized]
    public MovingState Movingstate;

    /// <summary>
    /// Starts true in Awake and is cleared by Active and Restart. SetPauseState also turns the body
    /// collider off while it is true.
    /// </summary>
    [NonSerialized]
    public bool Paused;

    public StateMachine<Player> FsmInstance;

    #endregion

    #region Attributes

    /// <summary>
    /// Upper y bound: DistanceToMin_ is MinDepth_ minus y, and within DepthEdge_ of it the speed is
    /// eased toward zero.
    /// </summary>
    private float MinDepth_ = 3f;

    /// <summary>
    /// Lower y bound, used the same way through DistanceToMax_ = y - MaxDepth_. With these defaults
    /// the player is held between about y -2.5 and 3.
    /// </summary>
    private float MaxDepth_ = -2.5f;

    /// <summary>
    /// Rotate overwrites the tilt limits and tilt rate on every call, depending on the rune skin.
    /// </summary>
    private float MaxRotation_ = 10f;

    private float RotateSmooth_ = 10f;

    /// <summary>
    /// Width of the easing band next to each bound. Inside it, the allowed speed shrinks linearly
    /// with the distance that remains.
    /// </summary>
    private float DepthEdge_ = 1.25f;

    /// <summary>
    /// Holds the previous frame's direction, so MoveUp and MoveDown can detect a switch, restart
    /// Timer_ and apply the one-off start speed.
    /// </summary>
    private bool IsLastMovingUp_ = true;

    /// <summary>
    /// Extra shield charges: while this is above 1, CollideWithObstacle renews the shield after a
    /// hit and decrements it.
    /// </summary>
    private int ShieldEffectCount_;

    #endregion

    /// <summary>
    /// Static, so every Player instance shares one flag. CompleteLevel sets it; Restart and Reset
    /// clear it.
    /// </summary>
    public static bool IsCompletedLevel { get; private set; }

    public int ShieldEffectCount
    {
        get
        {
            return ShieldEffectCount_;
        }
        set
        {
            ShieldEffectCount_ = value;
        }
    }

    private CompleteMissionData CurMissionDataProcess_;

    /// <summary>
    /// Created on first read, so callers never get null. ResetMissionRecordData clears the backing
    /// field to start a fresh record.
    /// </summary>
    public CompleteMissionData CurMissionDataProcess
    {
        get
        {
            if (CurMissionDataProcess_ == null)
            {
                CurMissionDataProcess_ = new CompleteMissionData();
            }
            return CurMissionDataProcess_;
        }
    }

    public int CurBigGold { get; set; }
    private float MinRotation_;

    // attributes
    public bool IsInvincible { get; private set; }

    #region PlayerType

    /// <summary>
    /// Seconds the current direction has been held. Acceleration is multiplied by this value, so
    /// the speed change per frame grows the longer input stays held or released.
    /// </summary>
    private float Timer_;

    /// <summary>
    /// Set when a braking step crosses zero speed. Timer_ then restarts, so acceleration in the new
    /// direction begins from zero time.
    /// </summary>
    private bool ShouldResetTimer_;

    private bool DeadAbCoin_;

    /// <summary>
    /// Vertical speed in units per second, with positive meaning up. Running applies it as y +=
    /// Speed_ * deltaTime.
    /// </summary>
    private float Speed_;

    private float NewSpeed_;

    private float DistanceToMax_;

    private float DistanceToMin_;

    private float NowAccelerate_;

    private Vector2 StartingPos_;

    private Vector3 NewRotation_;

    // Components
    private GameObject TrailObject_;

    private ParticleSystem Smoke_;

    private ParticleSystem Bubbles_;

    private GameObject ReviveParticle_;

    private PlayerAdsorbCoin AdsorbCoin_;

    private Collider2D BodyCollider_;

    private CircleCollider2D ShieldCollider_;

    private GameObject Male_;

    private Color PreColor_;

    /// <summary>
    /// Collected including inactive children. Restart collects it again so the current set of
    /// children is used.
    /// </summary>
    private SetRenderingLayer[] RenderLayerArr_;

    public PlayerType MyPlayerType
    {
        get
        {
            return MyPlayerType_;
        }

        // Male shows both the character model and its trail; Ball hides both. Any other value
        // changes neither object.
        private set
        {
            MyPlayerType_ = value;
            switch (MyPlayerType_)
            {
                case PlayerType.Male:
                    Male_.SetActive(true);
                    TrailObject_.SetActive(true);
                    break;

                case PlayerType.Ball:
                    Male_.SetActive(false);
                    TrailObject_.SetActive(false);
                    break;
            }
        }
    }

    private PlayerType MyPlayerType_;

    private GameObject GodModeEffect_;

    public int CoinMultiplicator { get; set; }
    #endregion

    /// <summary>
    /// Coins awarded for each big gold pickup through MissionAward.
    /// </summary>
    public static int BigGoldAddCoin = 40;
    public float OriginDownSpeed_;
    private AvatarManager AvatarManager_;
    private Animator Animator_;
    private Transform EffectRoot_;
    public GameObject DoAvatarEffect;
    /// <summary>
    /// Clothing children of the Male model: skin n is the child named n, stored at index n - 1.
    /// </summary>
    private List<GameObject> ClothesList_ = new List<GameObject>();

    public bool DeadAbCoin
    {
        get
        {
            return DeadAbCoin_;
        }
        set
        {
            DeadAbCoin_ = value;
        }
    }

    /// <summary>
    /// Default touch tuning, which ChangeTouchControlParams replaces from the scene config.
    /// DownBrakeAccelerate_ applies while pressing up but still falling; UpBrakeAccelerate_ applies
    /// while released but still rising.
    /// </summary>
    public float DownBrakeAccelerate_ = 100f;

    public float UpBrakeAccelerate_ = -2f;

    public float DownAccelerate_ = -1f;

    public float UpAccelerate_ = 1f;

    public float OriginUpSpeed_ = 1f;

    public float LimitUpSpeed_ = 4f;

    public float LimitDownSpeed_ = -3.5f;

    private void Awake()
    {
        FsmInstance = new StateMachine<Player>(this);
        FsmInstance.SetCurrentState(ReadyState.Instance);

        AdsorbCoin_ = transform.Find("AdsorbCoin").GetComponent<PlayerAdsorbCoin>();
        AdsorbCoin_.SetOwner(transform);

        Male_ = transform.Find("Male").gameObject;

        TrailObject_ = transform.Find("TrailEffect").gameObject;
        Smoke_ = transform.Find("Smoke").GetComponent<ParticleSystem>();

        Bubbles_ = transform.Find("Bubbles").GetComponent<ParticleSystem>();

        ReviveParticle_ = transform.Find("Revive").gameObject;
        BodyCollider_ = transform.Find("BodyCollider").GetComponent<Collider2D>();

        RenderLayerArr_ = GetComponentsInChildren<SetRenderingLayer>(true);

        // Clothes are looked up by the names 1 to N, where N is the Male child count. Every child
        // must follow that naming, or Find returns null and .gameObject throws. Each piece starts
        // hidden until DoChangeAvatar selects one.
        int num = Male_.transform.childCount;
        for (int i = 1; i <= num; i++)
        {
            GameObject clothes = Male_.transform.Find(i.ToString()).gameObject;
            ClothesList_.Add(clothes);
            clothes.SetActive(false);
        }

        // The coroutine only waits until GlobalConfig and PlayerSys report loaded, then ends.
        StartCoroutine(WaitForDataLoaded());
        Paused = true;

        AvatarManager_ = gameObject.GetComponent<AvatarManager>();
        Animator_ = Male_.GetComponent<Animator>();
        // The effect root is the TrailEffect child, the same one as TrailObject_. DoChangeAvatar
        // replaces its first child.
        EffectRoot_ = transform.FindChild("TrailEffect");

        GodModeEffect_ = transform.FindChild("GodMode").gameObject;
        GodModeEffect_.SetActive(false);

        CoinMultiplicator = 1;

        // CollideWithObstacle treats this root CircleCollider2D being enabled as an active shield.
        ShieldCollider_ = transform.GetComponent<CircleCollider2D>();
    }

    private void Start()
    {
        NewRotation_ = Vector3.zero;
        StartingPos_ = transform.position;
        Movingstate = MovingState.Idle;
    }

    private void Update()
    {
        FsmInstance.Execute();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Coin"))
        {
            // In Level mode, objects tagged Coin count as energy rather than coins.
            if (GameModeManager.GameModeType != GameDef.EGameModeType.Level)
            {
                CollideWithCoin(other);
            }
            else
            {
                CollideWithEnergy(other);
            }
        }
        else
        if (other.CompareTag("Energy"))
        {
            CollideWithEnergy(other);
        }
        else
        if (other.CompareTag("Obstacle"))
        {
            CollideWithObstacle(other);
            // Counted after the hit is resolved, whether or not the player survived. Elf_2 hits
            // reach CollideWithObstacle without this count.
            RecordMissionHandle(other.name);
        }
        else
        if (other.CompareTag("Powerup"))
        {
            CollideWithPowerup(other);
        }
        else
        if (other.CompareTag("Portal"))
        {
            // Only a portal touched while IsJoinCoinDungeon is false starts the dungeon; the
            // portal's grandparent object is then hidden.
            if (!GameModeManager.IsJoinCoinDungeon)
            {
                EventDispatcher.TriggerEvent(GameEvent.LevelSystem.EnterCoinDungeon);
                other.transform.parent.parent.gameObject.SetActive(false);
                GameModeManager.IsJoinCoinDungeon = true;
            }
        }
        else if (other.CompareTag("BigGold"))
        {
            CollideWithBigGold(other);
        }
        else if (other.CompareTag("Elf"))
        {
            CollideJusticeGroup(other);
        }
        else if (other.CompareTag("Elf_2"))
        {
            CollideEvilGroup(other);
        }
    }

    private void RecordMissionHandle(string name)
    {
        // Every obstacle counts once. The checks below add to further counters only on exact name
        // matches.
        CurMissionDataProcess.DestroyObstacle++;

        if (name == "DevilNut" || name == "DevilVine" || name == "MineChain" || name == "Chain")
        {
            CurMissionDataProcess.DestroyEvilObstacle++;
        }
        if (name == "Fire")
        {
            CurMissionDataProcess.DestroyIrrlicht++;
        }
        if (name == "Torpedo")
        {
            CurMissionDataProcess.DestroyGhost++;
        }
    }

    public void OnSceneChanged()
    {
        ChangeTouchControlParams(GameModeManager.CurrScene.SceneNo);
    }

    public void ChangeTouchControlParams(int sceneNo)
    {
        // Copies each tuning value from the scene's touch definition. Called on scene change, and
        // with Scene.Infinite when a Bird or MerMan rune group ends.
        var touchDefine = GlobalConfig.GetProtoTouchBySceneNo(sceneNo);
        DownBrakeAccelerate_ = touchDefine.DownBrakeAccelerate;
        UpBrakeAccelerate_ = touchDefine.UpBrakeAccelerate;
        DownAccelerate_ = touchDefine.DownAccelerate;
        UpAccelerate_ = touchDefine.UpAccelerate;
        OriginUpSpeed_ = touchDefine.OriginUpSpeed;
        DownAccelerate_ = touchDefine.DownAccelerate;
        UpAccelerate_ = touchDefine.UpAccelerate;
        OriginUpSpeed_ = touchDefine.OriginUpSpeed;
        OriginDownSpeed_ = touchDefine.OriginDownSpeed;
        LimitUpSpeed_ = touchDefine.LimitUpSpeed;
        LimitDownSpeed_ = touchDefine.LimitDownSpeed;
    }

    public void Active()
    {
        // MovingDown makes the next Running call use MoveDown, so the player starts sinking at
        // once.
        FsmInstance.ChangeState(RunningState.Instance);
        Movingstate = MovingState.MovingDown;
        Paused = false;
        IsInvincible = false;
        Bubbles_.Play();
        MyPlayerType = PlayerType.Male;
        BodyCollider_.enabled = true;
    }

    public void FadeIn()
    {
        StartCoroutine(DoFadeIn());
    }

    public void ResetMissionRecordData()
    {
        // Keeps PlayAds across the reset: the value is read, the backing field cleared, and the
        // getter builds a fresh record that receives it back.
        int temp = CurMissionDataProcess.PlayAds;
        CurMissionDataProcess_ = null;
        CurMissionDataProcess.PlayAds = temp;
    }

    public void Restart()
    {
        // Restart puts the player straight back into play (moving down, unpaused, bubbles
        // playing), whereas Reset leaves it idle and paused.
        ResetMissionRecordData();
        CurBigGold = 0;
        Timer_ = 0;
        IsInvincible = false;
        IsCompletedLevel = false;
        MyPlayerType = PlayerType.Male;
        AdsorbCoin_.SetCollider(false);
        Bubbles_.Play();
        FsmInstance.ChangeState(RunningState.Instance);
        ShouldResetTimer_ = false;
        NewRotation_ = Vector3.zero;
        transform.position = StartingPos_;
        transform.eulerAngles = NewRotation_;
        TrailObject_.SetActive(true);
        RenderLayerArr_ = GetComponentsInChildren<SetRenderingLayer>(true);
        ResetRenderOrder();

        Movingstate = MovingState.MovingDown;
        Paused = false;
        BodyCollider_.enabled = true;

        // The default avatar is applied only when the animator controller differs, so a player
        // already in default keeps its current effect object.
        var avatarData = AvatarManager_.GetAvatarData("Default");
        if (avatarData != null)
        {
            if (Animator_.runtimeAnimatorController != avatarData.Animator)
            {
                DoChangeAvatar(avatarData);
            }
        }
    }

    public void Reset()
    {
        ResetMissionRecordData();
        CurBigGold = 0;
        Timer_ = 0;
        IsInvincible = false;
        IsCompletedLevel = false;
        MyPlayerType = PlayerType.Male;
        AdsorbCoin_.SetCollider(false);
        BodyCollider_.enabled = true;
        FsmInstance.ChangeState(RunningState.Instance);
        ShouldResetTimer_ = false;
        // Idle plus Paused keeps the player at StartingPos_ until Active sets it moving.
        Movingstate = MovingState.Idle;
        Paused = true;
        NewRotation_ = Vector3.zero;
        // Stop followed by Clear also removes bubbles already emitted.
        Bubbles_.Stop();
        Bubbles_.Clear();
        transform.position = StartingPos_;
        transform.eulerAngles = NewRotation_;
        TrailObject_.SetActive(true);
        ResetRenderOrder();
        // Only Reset restores the coin multiplier; Restart keeps it.
        CoinMultiplicator = 1;

        var avatarData = AvatarManager_.GetAvatarData("Default");
        if (avatarData != null && Animator_.runtimeAnimatorController != avatarData.Animator)
        {
            DoChangeAvatar(avatarData);
        }
        else
        {
            Debug.Log("无效装扮 : " + name);
        }
    }

    public void SetBodyCollider()
    {
        // The body collider stays off for one second. The delayed callback turns it back on only
        // if the machine has not reached DieState in the meantime.
        BodyCollider_.enabled = false;
        StartCoroutine(FunctionLibrary.CallWithDelay(delegate ()
       {
           if (FsmInstance.CurrentState != DieState.Instance)
           {
               BodyCollider_.enabled = true;
           }
       }, 1f));
    }

    public void CompleteLevel()
    {
        IsCompletedLevel = true;
        Bubbles_.Stop();
    }

    public void CompleteSprint()
    {
        Bubbles_.Stop();
        TrailObject_.SetActive(false);
    }

    public void OnDie()
    {
        PlaySmokeEffect();
        Male_.SetActive(false);
        Bubbles_.Stop();
        TrailObject_.SetActive(false);
        BodyCollider_.enabled = false;
    }

    public void Running()
    {
        GameModeManager.CurrScene.UpdatePerFrame();
        // Both distances are refreshed before MoveUp or MoveDown, which read them for the edge
        // easing.
        DistanceToMax_ = transform.position.y - MaxDepth_;
        DistanceToMin_ = MinDepth_ - transform.position.y;
        switch (Movingstate)
        {
            case MovingState.MovingUp:
                MoveUp();
                break;

            case MovingState.MovingDown:
                MoveDown();
                break;
        }

        // Speed_ is per second, so multiplying by Time.deltaTime gives this frame's step.
        transform.position += Vector3.up * Speed_ * Time.deltaTime;
        Rotate();
        // Reports on each frame whether the player is below y -1.5.
        GameModeManager.CurrScene.CollidWater(transform.position.y < -1.5f);
    }

    public void ChangeState(State<Player> state)
    {
        FsmInstance.ChangeState(state);
    }

    public void SetPauseState(bool state)
    {
        Paused = state;
        BodyCollider_.enabled = !state;
        if (state)
        {
            Bubbles_.Pause();
        }
        else
        {
            Bubbles_.Play();
        }
    }

    public void SetInvincible()
    {
        // Three seconds of invincibility with the god-mode effect shown; the delayed callback
        // clears both.
        IsInvincible = true;
        GodModeEffect_.SetActive(true);
        StartCoroutine(FunctionLibrary.CallWithDelay(delegate ()
        {
            IsInvincible = false;
            GodModeEffect_.SetActive(false);
        }, 3f));
    }

    public void SetInvincibleState(bool state)
    {
        IsInvincible = state;
    }

    public void UpdateInput(bool inputActive)
    {
        if (inputActive)
        {
            Movingstate = MovingState.MovingUp;
        }
        else
        {
            Movingstate = MovingState.MovingDown;
        }
    }

    public void SetAdsorbCoinCollider(bool b)
    {
        AdsorbCoin_.SetCollider(b);
    }

    public void Revive()
    {
        StartCoroutine(ReviveProcess());
    }

    public void SetRenderOrder()
    {
        // Skips destroyed or inactive entries. DoFadeIn raises the order to 100 and
        // ResetRenderOrder undoes it.
        for (int i = 0; i < RenderLayerArr_.Length; i++)
        {
            if (RenderLayerArr_[i] != null && RenderLayerArr_[i].gameObject.activeInHierarchy)
            {
                RenderLayerArr_[i].SetOrder(100);
            }
        }
    }

    public void ResetRenderOrder()
    {
        for (int i = 0; i < RenderLayerArr_.Length; i++)
        {
            if (RenderLayerArr_[i] != null && RenderLayerArr_[i].gameObject.activeInHierarchy)
            {
                RenderLayerArr_[i].Reset();
            }
        }
    }

    public void EnterDungeon()
    {
        Male_.SetActive(false);
        TrailObject_.SetActive(true);
        // The trail's start color is saved in PreColor_ before being replaced. ExitDungeon
        // restores it, so it must follow EnterDungeon.
        ParticleSystem ps = TrailObject_.GetComponent<ParticleSystem>();
        PreColor_ = ps.startColor;
        ps.startColor = new Color(0.1254902f, 0.03137255f, 0.08627451f, 1);
    }

    public void ExitDungeon()
    {
        Male_.SetActive(true);
        TrailObject_.SetActive(false);
        ParticleSystem ps = TrailObject_.GetComponent<ParticleSystem>();
        ps.startColor = PreColor_;
        Movingstate = MovingState.MovingDown;
    }

    private void CollideWithCoin(Collider2D other)
    {
        Vector2 effectPos = other.transform.position;
        GameModeManager.Instance.CollectCoin(ref effectPos);
        other.gameObject.SetActive(false);
        AudioManager.Instance.PlayCoinCollected();
    }

    private void CollideWithEnergy(Collider2D other)
    {
        Vector2 effectPos = other.transform.position;
        GameModeManager.Instance.CollectEnergy(ref effectPos);
        other.gameObject.SetActive(false);
        AudioManager.Instance.PlayCoinCollected();
    }

    private void CollideWithObstacle(Collider2D other)
    {
        // The name is read before deactivation and passed to Collision. The obstacle is removed
        // and reported before any survival check, so it disappears even when the hit is absorbed.
        string obstacleName = other.name;
        other.gameObject.SetActive(false);
        AudioManager.Instance.PlayExplosion();
        Vector2 effectPos = other.transform.position;
        GameModeManager.Instance.Collision(obstacleName, ref effectPos);
        GameModeManager.CurrScene.CollidedObstacles(other.gameObject);

        // The checks below run in order, and the first match saves the player: invincibility,
        // short sprint item, LongBlast rune group, shield, then a Bird or MerMan rune group.
        if (IsInvincible)
        {
            return;
        }

        if (GameModeManager.CurrScene.IsItemUsing(GameDef.EItemType.ShortSprintsEffect))
        {
            return;
        }

        if (RuneManager.Instance.CurRuneGroup != null && RuneManager.Instance.CurRuneGroup.RuneCombineType == GameDef.ERuneCombineType.LongBlast)
        {
            return;
        }

        // The shield counts as active through the item or the root CircleCollider2D. Example:
        // ShieldEffectCount 3 drops to 2 and the shield is used again one second later; at 1 the
        // shield is only reset, not renewed.
        if (GameModeManager.CurrScene.IsItemUsing(GameDef.EItemType.ShieldEffect) || ShieldCollider_.enabled)
        {
            if (ShieldEffectCount > 1)
            {
                GameModeManager.CurrScene.ResetItem(GameDef.EItemType.ShieldEffect);
                StartCoroutine(StartUsingShield());
                ShieldEffectCount -= 1;
                return;
            }
            else
            {
                GameModeManager.CurrScene.ResetItem(GameDef.EItemType.ShieldEffect);
                return;
            }
        }

        if (RuneManager.Instance.CurRuneGroup != null)
        {
            // A Bird or MerMan rune group is used up by the hit. The avatar reverts with its
            // effect, three seconds of invincibility begin, the group ends and Infinite touch
            // tuning returns.
            if (RuneManager.Instance.CurRuneGroup.RuneCombineType == GameDef.ERuneCombineType.Bird ||
                RuneManager.Instance.CurRuneGroup.RuneCombineType == GameDef.ERuneCombineType.MerMan)
            {
                ChangeAvatar("Default", true);
                SetInvincible();

                EventDispatcher.TriggerEvent(GameEvent.RuneSystem.OnRuneGroupCombineEnd);
                EventDispatcher.TriggerEvent(GameEvent.ViewEvent.OnEndRuneGroupView);
                RuneManager.Instance.Reset();

                ChangeTouchControlParams(Scene.Infinite);
                return;
            }
        }

        // Dying with absorb-coin active records DeadAbCoin_ and turns the absorb collider off.
        if (GameModeManager.CurrScene.IsItemUsing(GameDef.EItemType.AbsorbCoinEffect) && AdsorbCoin_.GetCollider())
        {
            DeadAbCoin_ = true;
            AdsorbCoin_.SetCollider(false);
        }

        // No protection applied, so the machine switches to DieState.
        FsmInstance.ChangeState(DieState.Instance);
    }

    /// <summary>
    /// After a shielded hit, the shield item is used again only after this one-second wait.
    /// </summary>
    private IEnumerator StartUsingShield()
    {
        yield return new WaitForSeconds(1f);
        GameModeManager.CurrScene.UseItem(GameDef.EItemType.ShieldEffect);
        yield return 0;
    }

    private void CollideWithPowerup(Collider2D other)
    {
        string itemName = other.name;
        GameDef.EItemType itemType = MyString.ToItemType(itemName);
        RemoveRune(other.gameObject);

        Vector2 effectPos = other.transform.position;
        GameModeManager.Instance.PickupItem(itemName, ref effectPos);
        AudioManager.Instance.PlayRunePickup();

        // The rune passed on is the generator's current rune, not one read from the collided
        // object.
        RuneManager.Instance.PickupRune(RuneGenerator.Instance.CurRune);

        // Dungeon power-ups turn the body collider off for one second through SetBodyCollider.
        if (itemType == GameDef.EItemType.UpsideDownDungeon || itemType == GameDef.EItemType.BlackHoleDungeon)
        {
            SetBodyCollider();
        }

    }

    protected void RemoveRune(GameObject item)
    {
        SpriteRenderer sr = item.GetComponent<SpriteRenderer>();
        BoxCollider2D box = item.GetComponent<BoxCollider2D>();
        ParticleSystem ps = null;

        // Each of the five rune types maps to a trail child found by name. ps.Stop() below needs
        // one of these cases to have matched.
        switch (RuneGenerator.Instance.CurRune.RuneType)
        {
            case GameDef.ERuneType.AbsorbCoin:
                ps = item.transform.Find("Trail_Yellow").GetComponent<ParticleSystem>();
                break;

            case GameDef.ERuneType.AwardCoin:
                ps = item.transform.Find("Trail_Red").GetComponent<ParticleSystem>();
                break;

            case GameDef.ERuneType.BlastWave:
                ps = item.transform.Find("Trail_Purple").GetComponent<ParticleSystem>();
                break;

            case GameDef.ERuneType.RuneShield:
                ps = item.transform.Find("Trail_Green").GetComponent<ParticleSystem>();
                break;

            case GameDef.ERuneType.ShortSprints:
                ps = item.transform.Find("Trail_Blue").GetComponent<ParticleSystem>();
                break;
        }

        // The item is hidden and made untouchable at once. Two seconds later it is deactivated
        // with its renderer, collider and trail switched back on, so reactivating it shows it
        // whole.
        sr.enabled = false;
        box.enabled = false;
        ps.Stop();

        StartCoroutine(FunctionLibrary.CallWithDelay(delegate
        {
            item.SetActive(false);
            sr.enabled = true;
            box.enabled = true;
           ps.Play();
        }, 2f)
        );
    }

    private void CollideWithBigGold(Collider2D other)
    {
        RemoveBigGold(other.gameObject);

        CurBigGold += 1;
        // The particle effect plays at the player's position, not at the gold's.
        Vector2 effectPos = MainController.Instance.MyPlayer.transform.position;
        AudioManager.Instance.PlayBigGold();
        // Example: with BigGoldAddCoin 40, each pickup awards 40 coins, and the display is
        // refreshed from the collected total.
        GameModeManager.Instance.MissionAward(BigGoldAddCoin);
        MainController.Instance.UpdateCoin(GameModeManager.Instance.GetCollectedCoins());
        ParticleLayer.Instance.PlayBigGoldParticle(ref effectPos);
    }

    protected void RemoveBigGold(GameObject item)
    {
        SpriteRenderer sr = item.GetComponent<SpriteRenderer>();
        BoxCollider2D box = item.GetComponent<BoxCollider2D>();

        ParticleSystem ps = item.transform.Find("Trail").GetComponent<ParticleSystem>();

        sr.enabled = false;
        box.enabled = false;
        ps.Stop();

        StartCoroutine(FunctionLibrary.CallWithDelay(delegate
        {
            item.SetActive(false);
            sr.enabled = true;
            box.enabled = true;
            ps.Play();
        }, 2f)
        );
    }

    private void CollideJusticeGroup(Collider2D other)
    {
        other.gameObject.SetActive(false);

        Vector2 effectPos = MainController.Instance.MyPlayer.transform.position;
        ParticleLayer.Instance.PlayJusticeParticle(ref effectPos);
        CurMissionDataProcess.CollideWaterFairy++;
    }

    private void CollideEvilGroup(Collider2D other)
    {
        other.gameObject.SetActive(false);

        Vector2 effectPos = MainController.Instance.MyPlayer.transform.position;
        ParticleLayer.Instance.PlayEvilParticle(ref effectPos);

        // The evil group is then handled as an obstacle hit, which kills the player unless a
        // protection applies.
        CollideWithObstacle(other);
    }

    private void PlaySmokeEffect()
    {
        // The emission module is a struct view onto the particle system, so enabling this copy
        // affects Smoke_. Smoke is emitted for half a second.
        ParticleSystem.EmissionModule emission = Smoke_.emission;
        emission.enabled = true;

        StartCoroutine(FunctionLibrary.CallWithDelay(delegate
        {
            emission.enabled = false;
        }, 0.5f)
        );
    }

    /// <summary>
    /// Example: switching from falling at -2 with OriginUpSpeed_ 1 gives -1 and Timer_ 0. The next
    /// frame, Timer_ 0.02 times DownBrakeAccelerate_ 100 adds 2, giving 1. That crosses zero, so
    /// ShouldResetTimer_ restarts the timer before UpAccelerate_ takes over.
    /// </summary>
    private void MoveUp()
    {
        if (IsLastMovingUp_)
        {
            Timer_ += Time.deltaTime;
        }
        else
        {
            Timer_ = 0f;
            Speed_ += OriginUpSpeed_;
        }
        IsLastMovingUp_ = true;

        // Acceleration stops once speed reaches LimitUpSpeed_. The speed is not clamped, so one
        // step can pass the limit.
        if (Speed_ < LimitUpSpeed_)
        {
            if (Speed_ >= 0f)
            {
                NowAccelerate_ = UpAccelerate_;
            }
            else
            {
                NowAccelerate_ = DownBrakeAccelerate_;
                if (Speed_ + NowAccelerate_ * Timer_ > 0f)
                {
                    ShouldResetTimer_ = true;
                }
            }
            Speed_ += NowAccelerate_ * Timer_;
            if (ShouldResetTimer_)
            {
                ShouldResetTimer_ = false;
                Timer_ = 0f;
            }
        }

        if (DistanceToMin_ < DepthEdge_)
        {
            // Near the top, the speed is capped by a value that falls linearly to zero at
            // MinDepth_. Example: y 2.5 leaves 0.5, so 4 * 0.5 / 1.25 = 1.6, which replaces a
            // speed of 4 because 1.6 < 4 - 2.
            NewSpeed_ = LimitUpSpeed_ * (MinDepth_ - transform.position.y) / DepthEdge_;
            if (NewSpeed_ < Speed_ - Speed_ / 2f)
            {
                Speed_ = NewSpeed_;
            }
        }
        else
        if (DistanceToMax_ < DepthEdge_)
        {
            // Near the bottom while pressing up, this negative cap limits how fast the player
            // still sinks. Example: y -2 gives 4 * -0.5 / 1.25 = -1.6, which replaces -3 because
            // -1.6 > -4.5.
            NewSpeed_ = LimitUpSpeed_ * (MaxDepth_ - transform.position.y) / DepthEdge_;
            if (NewSpeed_ > Speed_ + Speed_ / 2f)
            {
                Speed_ = NewSpeed_;
            }
        }
    }

    /// <summary>
    /// Mirror of MoveUp. A switch from up applies OriginDownSpeed_ once, UpBrakeAccelerate_ slows a
    /// rising player, and DownAccelerate_ speeds the fall until LimitDownSpeed_. A braking step
    /// that crosses zero restarts Timer_.
    /// </summary>
    private void MoveDown()
    {
        if (!IsLastMovingUp_)
        {
            Timer_ += Time.deltaTime;
        }
        else
        {
            Timer_ = 0f;
            Speed_ += OriginDownSpeed_;
        }
        IsLastMovingUp_ = false;

        if (Speed_ > LimitDownSpeed_)
        {
            if (Speed_ <= 0f)
            {
                NowAccelerate_ = DownAccelerate_;
            }
            else
            {
                NowAccelerate_ = UpBrakeAccelerate_;
                if (Speed_ + NowAccelerate_ * Timer_ < 0f)
                {
                    ShouldResetTimer_ = true;
                }
            }
            Speed_ += NowAccelerate_ * Timer_;
            if (ShouldResetTimer_)
            {
                Timer_ = 0f;
                ShouldResetTimer_ = false;
            }
        }

        if (DistanceToMax_ < DepthEdge_)
        {
            // Near the bottom, the fall is scaled down with the distance that remains. Example: y
            // -2 gives 3.5 * -0.5 / 1.25 = -1.4, which replaces -3.5 because -1.4 > -4.2.
            NewSpeed_ = -LimitDownSpeed_ * (MaxDepth_ - transform.position.y) / DepthEdge_;
            if (NewSpeed_ > Speed_ + Speed_ / 5f)
            {
                Speed_ = NewSpeed_;
            }
        }
        else
        if (DistanceToMin_ < DepthEdge_)
        {
            // Near the top while released, a positive cap limits the remaining rise, with a
            // one-fifth margin instead of MoveUp's half. Example: y 2.5 gives 1.4, which replaces
            // 3 because 1.4 < 2.4.
            NewSpeed_ = -LimitDownSpeed_ * (MinDepth_ - transform.position.y) / DepthEdge_;
            if (NewSpeed_ < Speed_ - Speed_ / 5f)
            {
                Speed_ = NewSpeed_;
            }
        }
    }

    private void Rotate()
    {
        // A Phoenix skin gets a wider, faster tilt, including a negative minimum.
        if (RuneManager.Instance!= null && RuneManager.Instance.CurRuneGroup!= null && RuneManager.Instance.CurRuneGroup.Skin == "Phoenix")
        {
            MaxRotation_ = 20f;
            RotateSmooth_ = 30;
            MinRotation_ = -12;
        }
        else
        {
            MaxRotation_ = 10f;
            RotateSmooth_ = 10;
            MinRotation_ = 0;
        }

        // Example: RotateSmooth_ 10 at 0.02 s per frame turns 0.2 degrees per frame. A step is
        // taken only if the result stays inside the limits, so the angle stops just short of them.
        float num = Time.deltaTime * RotateSmooth_;
        if (Movingstate == MovingState.MovingUp)
        {
            if (NewRotation_.z + num < MaxRotation_)
            {
                NewRotation_.z += num;
            }
        }
        else
        if (NewRotation_.z - num > MinRotation_)
        {
            NewRotation_.z -= num;
        }

        transform.eulerAngles = NewRotation_;
    }

    private IEnumerator WaitForDataLoaded()
    {
        while (!GlobalConfig.LoadComplete || !PlayerSys.LoadComplete)
        {
            yield return null;
        }
        yield break;
    }

    private IEnumerator DoFadeIn()
    {
        SetRenderOrder();
        yield return new WaitForSeconds(4.47f);
        ResetRenderOrder();
        yield break;
    }

    private IEnumerator ReviveProcess()
    {
        // A copy of the revive effect is spawned at the start position; the end of this coroutine
        // destroys it.
        GameObject reviveEffectObj = Instantiate(ReviveParticle_);
        reviveEffectObj.transform.position = StartingPos_;
        reviveEffectObj.SetActive(true);
        GameModeManager.Instance.GradientGrayscaleEffect(false);
        // The three seconds of invincibility cover the 0.8-second wait plus about 2.2 seconds of
        // play afterward.
        SetInvincible();
        yield return new WaitForSeconds(0.8f);
        MainController.Instance.SetInputEnable(true);
        transform.position = StartingPos_;
        transform.eulerAngles = NewRotation_;
        BodyCollider_.enabled = true;
        TrailObject_.SetActive(true);
        Movingstate = MovingState.MovingDown;
        FsmInstance.ChangeState(RunningState.Instance);
        Male_.SetActive(true);
        // Bubbles are stopped and cleared here and played again a frame later, so play resumes
        // without the old particles.
        Bubbles_.Stop();
        Bubbles_.Clear();

        yield return null;

        Bubbles_.Play();

        GameManager.CanPause = true;

        Destroy(reviveEffectObj);
        yield break;
    }

    private void DoChangeAvatar(AvatarData avatarData)
    {
        Animator_.runtimeAnimatorController = avatarData.Animator;
        // EffectRoot_ must have at least one child. Its first child is destroyed, and the new
        // avatar effect is parented in its place, keeping its local transform.
        Destroy(EffectRoot_.GetChild(0).gameObject);
        GameObject eff = Instantiate(avatarData.Effect);
        eff.transform.SetParent(EffectRoot_, false);

        for (int i = 0; i < ClothesList_.Count; i++)
        {
            ClothesList_[i].SetActive(false);
        }

        // Skin 0 means no clothes; skin n shows ClothesList_[n - 1], the child named n. Example:
        // Skin 2 shows the child named 2.
        if (avatarData.Skin != 0)
        {
            ClothesList_[avatarData.Skin - 1].SetActive(true);
        }
    }

    private IEnumerator ChangeAvatar(AvatarData avatarData, bool isEff = true)
    {
        // The change effect is parented to the player, and the avatar swap follows one second
        // later.
        if (isEff)
        {
            var changeEffect = Instantiate(DoAvatarEffect);
            changeEffect.transform.SetParent(transform, false);
        }

        yield return new WaitForSeconds(1f);
        DoChangeAvatar(avatarData);
    }

    public void ChangeAvatar(string name, bool isEff = true, bool isMusic = true)
    {
        // The group-change sound plays only when returning to Default with isMusic set.
        if (name == "Default")
        {
            if (isMusic)
            {
                AudioManager.Instance.PlayRuneGroupChange();
            }
        }

        var avatarData = AvatarManager_.GetAvatarData(name);
        StartCoroutine(ChangeAvatar(avatarData, isEff));
    }

    public void ChangeAvatarimmediately(string name)
    {
        // Applies the avatar at once, without the change effect, sound or delay.
        var avatarData = AvatarManager_.GetAvatarData(name);
        DoChangeAvatar(avatarData);
    }
}
