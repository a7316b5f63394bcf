/*
 * Drives one scrolling play scene: Enable builds the background, foreground, item and obstacle
 * layers from the scene config for SceneNo, and UpdatePerFrame ramps SpeedMultiplier toward
 * MaxSpeed_, adds distance and then moves every layer. Subclasses attach their own obstacle layer
 * and set IsMultiBg_ before calling base.Enable, because the base setup reads both. Pause, death,
 * revival and restart are passed to the layers and the item manager through SetPauseState,
 * StopGeneration, OnPlayerDie, RevivePlayer and Restart. Coroutines also drive speed, saving the
 * current value in LastSpeedMultiplier_ or the Temp fields and restoring it later.
 */
using UnityEngine;
using System.Collections;
using System;

public abstract class BaseScene : BaseMonoBehaviour
{
    [System.NonSerialized]
    public int SceneNo = 0;
    /// <summary>
    /// Amount added to SpeedMultiplier per second of unpaused play while CanModifySpeed_ is set;
    /// Enable overwrites it from the config.
    /// </summary>
    public float SpeedIncreaseRate = 0f;
    protected bool IsAlive = true;
    private ParticleSystem SprayEffect_ = null;
    /// <summary>
    /// Scroll speed factor; distance grows by 6 units per second for each unit of multiplier.
    /// </summary>
    public float SpeedMultiplier {get;set;}
    [System.NonSerialized]
    public int PassedGroup = 0;
    /// <summary>
    /// Speed saved by StopGeneration, OnPlayerDie, CompleteLevel and StartExtraSpeed;
    /// ContinueGeneration eases back to it and EndExtraSpeed restores it, so any of these
    /// overwrites the value another one saved.
    /// </summary>
    float LastSpeedMultiplier_ = 0f;
    public float MaxSpeed_ = 1.8f;
    protected ObstacleLayer ObstacleLayerInst = null;
    protected ItemLayer ItemLayerInst = null;
    protected float Distance_ = 0.0f;
    [System.NonSerialized]
    public bool Paused = false;
    /// <summary>
    /// Background id shared by background and foreground: taken from the config for single
    /// backgrounds, random 1 to 3 for multi.
    /// </summary>
    int _BgID = 1;
    ItemManager ItemMgr_ = null;
    /// <summary>
    /// Gates the per-frame speed ramp; it is cleared whenever a coroutine or boost sets the speed
    /// directly, so the two don't fight.
    /// </summary>
    protected bool CanModifySpeed_ = false;
    public float BgSpeed{get{return BackgroundMoving_.Speed;}}
    protected BaseBgMoving BackgroundMoving_ = null;
    public BaseBgMoving BackgroundMoving{get{return BackgroundMoving_;}}
    ForegroundMoving ForegroundMoving_ = null;
    public ForegroundMoving ForegroundMovingConfig{get{return ForegroundMoving_;}}
    protected bool IsMultiBg_ = false;
    EffectDelay SceneEffectDelay_ = null;
    /// <summary>
    /// Zero means no temporary speed change is saved; a positive value is the speed from before the
    /// first SetTempMoveSpeed, with its rate and max in the next two fields.
    /// </summary>
    float TempSpeedMultiplier_ = 0;
    float TempSpeedIncreaseRate_ = 0;
    float TempMaxSpeed_ = 0;
    /// <summary>
    /// The running ChangeMoveSpeed coroutine, stopped before a new one starts so only one speed
    /// change runs at a time.
    /// </summary>
    Coroutine ChangeSpeedTask_ = null;

    #region override 
    /// <summary>
    /// The item layer, spray and LayerMoving children must exist under this transform, and Item
    /// under its parent; Find returns null for a missing path and the chained GetComponent then
    /// throws.
    /// </summary>
    public override void Enable ()
    {
        this.ItemLayerInst = this.transform.Find("LayerMoving/ItemIcon").GetComponent<ItemLayer>();
        this.ItemLayerInst.Enable();
        this.ItemMgr_ = this.transform.parent.Find("Item").GetComponent<ItemManager>();
        this.SprayEffect_ = this.transform.Find("Spray").GetComponent<ParticleSystem>();
        var protoScene = GlobalConfig.GetProtoSceneConfigBySceneNo(this.SceneNo);
        this.SpeedMultiplier = protoScene.OriginSpeed;
        this.SpeedIncreaseRate = protoScene.IncSpeedPerSec;
        this.MaxSpeed_ = protoScene.MaxSpeed;
        var str = IsMultiBg_?"MultiBg":"SingleBg";
        // Random.Range with int bounds excludes the upper bound, so multi-background scenes start
        // on id 1, 2 or 3.
        this._BgID = IsMultiBg_?UnityEngine.Random.Range(1,4):protoScene.BgID;
        // Loads the prefab named MultiBg or SingleBg; the clone made next, not the asset, is
        // parented and enabled.
        var background = AssetManager.Instance.GetAsset<GameObject>(EAssetType.Background,str);
        background = GameObject.Instantiate(background);
        background.transform.SetParent(this.transform);
        this.BackgroundMoving_ = background.GetComponent<BaseBgMoving>();
        this.BackgroundMoving_.transform.SetParent(this.transform);
        this.BackgroundMoving_.MyScene = this;
        this.BackgroundMoving_.Enable(this._BgID);
        this.ForegroundMoving_ = this.transform.Find("LayerMoving/Foreground").GetComponent<ForegroundMoving>();
        this.ForegroundMoving_.MyScene = this;
        this.ForegroundMoving_.Enable();
        this.ForegroundMoving_.Active(this._BgID);
        // Starts with spray emission off and everything paused; Restart or RevivePlayer lifts the
        // pause.
        this.CollidWater(false);
        this.SetPauseState(true);
        this.CanModifySpeed_ = true;
    }

    public virtual void UpdatePerFrame()
    {
        if(this.Paused || !this.IsAlive)
            return;

        if(this.CanModifySpeed_ == true)
        {
            // The check runs before adding, so speed can pass MaxSpeed_ by one frame's increment
            // and is clamped on the next frame: at 1.799 with rate 0.05, max 1.8 and a 0.1 s frame
            // it becomes 1.804, then 1.8.
            if(this.SpeedMultiplier < this.MaxSpeed_)
                this.SpeedMultiplier += this.SpeedIncreaseRate * Time.deltaTime;
            else
                this.SpeedMultiplier = this.MaxSpeed_;
        }

        // Distance only accrues once the ready state reaches End; at speed 1.5 and a 0.02 s frame
        // it adds 6 × 1.5 × 0.02 = 0.18.
        if(MainController.GameReadyState == EGameReadyState.End)
        {
            float deltaTime = Time.deltaTime;
            float addDist = 6f * this.SpeedMultiplier * deltaTime;
            this.Distance_ += addDist;
            // Level mode still counts distance but skips the distance display and the mission
            // counters.
            if(GameModeManager.GameModeType != GameDef.EGameModeType.Level)
            {
                MainController.Instance.UpdateDistance((int)this.Distance_);
                RecordMissionHandle(addDist, deltaTime);
            }
        }
        // Layers keep moving during the ready countdown; only distance is held back.
        UpdateMoving();
    }

    /// <summary>
    /// Adds this frame's distance to the mission counter for the active rune combination, if there
    /// is one, and counts seconds spent with the shield item active.
    /// </summary>
    void RecordMissionHandle(float addDistance, float deltaTime)
    {
        var inst = MainController.Instance.MyPlayer.CurMissionDataProcess;
        var group = RuneManager.Instance.CurRuneGroup;
        if(group != null)
        {
            if(group.RuneCombineType == GameDef.ERuneCombineType.DarkWay)
            {
                inst.DarkPath_Distance += addDistance;
            }
            if(group.RuneCombineType == GameDef.ERuneCombineType.MerMan)
            {
                inst.Merman_Distance += addDistance;
            }
            if(group.RuneCombineType == GameDef.ERuneCombineType.Bird)
            {
                inst.Messenger_Distance += addDistance;
            }
        }

        if(this.IsItemUsing(GameDef.EItemType.ShieldEffect) == true)
        {
            inst.KeepShieldEnable += deltaTime;
        }
    }

    public void CollidedObstacles(GameObject obs)
    {
        this.ObstacleLayerInst.CollidedObstacles(obs);
    }

    public void EnableAllColliders()
    {
        this.ObstacleLayerInst.EnableAllColliders();
    }

    public virtual void UpdateMoving()
    {
        this.ObstacleLayerInst.UpdatePerFrame();
        this.ForegroundMoving_.UpdatePerFrame();
        this.BackgroundMoving_.UpdatePerFrame();
    }

    public void AddDisorganizedGroup(Transform group)
    {
        this.ObstacleLayerInst.AddDisorganizedGroup(group);
    }

    public void AddCoinParticle(ref Vector2 contactPoint)
    {
        // Level mode shows coins, every other mode stones.
        if(GameModeManager.GameModeType == GameDef.EGameModeType.Level)
            ParticleLayer.Instance.PlayCoinParticle(ref contactPoint);
        else
            ParticleLayer.Instance.PlayStoneParticle(ref contactPoint);
    }

    public void AddExplosionParticle(ref Vector2 contactPoint)
    {
        ParticleLayer.Instance.PlayExplosion(ref contactPoint);
    }

    public void ContinueGeneration()
    {
        // Item spawning resumes only if obstacle spawning is on and no rune group is active; speed
        // then eases from its current value back to the one saved when play stopped, over 0.5 s of
        // unpaused time.
        if(this.ObstacleLayerInst.GetSpawn() && RuneManager.Instance.CurRuneGroup == null)
            this.ItemLayerInst.EnableSpawning(true);
        StartCoroutine(ChangeScrollingMultiplier(LastSpeedMultiplier_,0.5f));
    }

    public override void Reset ()
    {
        this.SpeedMultiplier = 1f;
        this.Distance_ = 0f;
        this.Paused = true;
        this.IsAlive = true;
        this.CanModifySpeed_ = true;
        this.SprayEffect_.gameObject.SetActive(true);
        // Stops running speed coroutines so they don't overwrite the reset speed; a temporary speed
        // change stopped here puts back the settings it saved.
        this.StopAllCoroutines();
        // Restores the rate and max saved by a temporary speed change; the speed itself stays at
        // the 1 set above.
        if(TempSpeedMultiplier_ > 0)
        {
            this.SpeedIncreaseRate = TempSpeedIncreaseRate_;
            this.MaxSpeed_ = TempMaxSpeed_;
            TempSpeedMultiplier_ = 0;
        }
        // The foreground object is replaced by a fresh empty one with a new ForegroundMoving, so
        // no spawned foreground pieces carry over; Destroy is deferred to the end of the frame, so
        // the old object briefly exists alongside the new one.
        GameObject.Destroy(this.ForegroundMoving_.gameObject);
        var fore = new GameObject("Foreground");
        fore.transform.SetParent(this.transform.Find("LayerMoving"));
        this.ForegroundMoving_ = fore.AddComponent<ForegroundMoving>();
        this.ForegroundMoving_.MyScene = this;
        this.ForegroundMoving_.Active(this._BgID);
        this.BackgroundMoving_.Reset();
        this.ObstacleLayerInst.Reset();
        this.ItemLayerInst.Reset();
        WeatherManager.Instance.Reset();
        ParticleLayer.Instance.Reset();
        // Turns item spawning back on after StopGeneration or OnPlayerDie turned it off.
        this.ItemLayerInst.EnableSpawning(true);
        if(BigGoldManager.Instance != null)
            BigGoldManager.Instance.Reset();
        GameModeManager.Instance.SetDistortion(false);
    }

    public virtual void StartGenerate()
    {
        // Screen distortion follows the scene config; Reset turns it off again.
        GameModeManager.Instance.SetDistortion(GlobalConfig.GetProtoSceneConfigBySceneNo(this.SceneNo).UseDistortion);
        this.ForegroundMoving_.StartGenerating();
        this.ObstacleLayerInst.StartGenerating();
        this.ItemLayerInst.StartGenerating();
        if(BigGoldManager.Instance != null)
            BigGoldManager.Instance.EnableSpawning(true);
    }

    #endregion

    public void Restart()
    {
        // Items are cleared before Reset, which leaves everything paused; the pause is lifted only
        // after that.
        DeactiveAllItems();
        this.Reset();
        this.SetPauseState(false);
        this.StartGenerate();
        // In endless mode, with 600 coins or more, spawning is held while the bless panel shows.
        if(PlayerSys.GetCoin() >= StartBlessSys.StartBlessCoin && GameModeManager.GameModeType == GameDef.EGameModeType.Infinite)
        {
            this.StopSpawnItem();
            this.StopSpawnObstacle();
            StartBlessPanel.Instance.Show();
            StartCoroutine(DoStartBless());
        }
        else
        {
            UIController.Instance.ShowMainUIPanel();
            if(GameModeManager.GameModeType == GameDef.EGameModeType.Infinite)
                MainUIPanel.Instance.ShowMission();
        }
    }

    /// <summary>
    /// Polls every 0.5 s while the panel shows and gives up after 11 polls (5.5 s), once delayTime
    /// passes 5; it then hides the panel and lets obstacles and items spawn again.
    /// </summary>
    IEnumerator DoStartBless()
    {
        float delayTime = 0f;
        while(delayTime <= 5f && StartBlessPanel.Instance.gameObject.activeSelf)
        {
            delayTime += 0.5f;
            yield return new WaitForSeconds(0.5f);
        }
        StartBlessPanel.Instance.gameObject.SetActive(false);
        this.StartSpawnObstacle();
        this.StartSpawnItem();
        MainUIPanel.Instance.ShowMission();
    }

    public void DecelerateSpeedMultiplier(float time,float toSpeed,Action onFinished = null)
    {
        StartCoroutine(DoDecelerateSpeedMultiplier(time,toSpeed,onFinished));
    }

	/// <summary>
	/// perDec is the per-second drop that reaches toSpeed in time seconds: from 1.8 to 0 over 2 s
	/// it is 0.9, or 0.018 per 0.02 s fixed step. The loop runs until the time is used up and the
	/// speed is at or below toSpeed, then snaps to toSpeed, pauses the scene, turns input off and
	/// calls onFinished. A start below toSpeed gives a negative perDec, so speed rises instead.
	/// </summary>
	IEnumerator DoDecelerateSpeedMultiplier(float time,float toSpeed,Action onFinished)
	{
        float timer = 0f;
        float perDec = (this.SpeedMultiplier - toSpeed) / time;
        this.CanModifySpeed_ = false;
        while(timer < time || this.SpeedMultiplier > toSpeed)
        {
            float step = Time.fixedDeltaTime;
            this.SpeedMultiplier -= perDec * step;
            timer += step;
            yield return new WaitForFixedUpdate();
        }
        this.SpeedMultiplier = toSpeed;
        this.SetPauseState(true);
        MainController.Instance.SetInputEnable(false);
        if(onFinished != null)
            onFinished();
	}

    /// <summary>
    /// Leaves the scene paused and dead and keeps the current speed for ContinueGeneration;
    /// RevivePlayer undoes the pause and death flags.
    /// </summary>
    public void StopGeneration()
    {
        this.SetPauseState(true);
        this.ForegroundMoving_.PauseWeather();
        this.SprayEffect_.gameObject.SetActive(false);
        this.ResetItem(GameDef.EItemType.ShieldEffect);
        LastSpeedMultiplier_ = this.SpeedMultiplier;
        this.CanModifySpeed_ = false;
        this.ItemLayerInst.EnableSpawning(false);
        this.IsAlive = false;
    }

    /// <summary>
    /// Unlike StopGeneration, it neither pauses nor kills the scene; it only freezes speed and item
    /// spawning.
    /// </summary>
    public void CompleteLevel()
    {
        this.LastSpeedMultiplier_ = this.SpeedMultiplier;
        this.CanModifySpeed_ = false;
        this.ItemLayerInst.EnableSpawning(false);
    }

    /// <summary>
    /// Paused stops UpdatePerFrame, and ChangeScrollingMultiplier and ChangeMoveSpeed wait on it
    /// too; the same state goes to the item manager and to each layer.
    /// </summary>
    public void SetPauseState(bool state)
    {
        this.Paused = state;
        this.ItemMgr_.SetPauseState(state);
        this.BackgroundMoving_.SetPauseState(state);
        this.ForegroundMoving_.SetPauseState(state);
        this.ObstacleLayerInst.SetPauseState(state);
        this.ItemLayerInst.SetPauseState(state);
        if(BigGoldManager.Instance != null)
            BigGoldManager.Instance.EnableSpawning(true);
    }

    public int CurrentDistance()
    {
        return (int)this.Distance_;
    }

    /// <summary>
    /// Holds speed at newSpeed with the ramp off until EndExtraSpeed restores the saved speed; a
    /// StopGeneration or OnPlayerDie in between replaces the saved value with the boosted one.
    /// </summary>
    public void StartExtraSpeed(float newSpeed)
    {
        LastSpeedMultiplier_ = this.SpeedMultiplier;
        this.CanModifySpeed_ = false;
        this.SpeedMultiplier = newSpeed;
    }

    public void EndExtraSpeed()
    {
        this.SpeedMultiplier = LastSpeedMultiplier_;
        this.CanModifySpeed_ = true;
    }

    /// <summary>
    /// Item spawning stays off until ContinueGeneration or Reset turns it on.
    /// </summary>
    public void RevivePlayer()
    {
        this.SetPauseState(false);
        this.CanModifySpeed_ = true;
        this.IsAlive = true;
        this.SprayEffect_.gameObject.SetActive(true);
    }

    /// <summary>
    /// The emission module is a handle onto the particle system, so setting enabled on this copy
    /// takes effect; the spray object itself stays active.
    /// </summary>
    public void CollidWater(bool collid)
    {
        var emission = this.SprayEffect_.emission;
        emission.enabled  = collid;
    }

    public void DeactiveAllItems()
    {
        this.ItemMgr_.DeactiveAllItems();
    }

    public void UseItem(GameDef.EItemType itemType)
    {
        this.ItemMgr_.UseItem(itemType);
    }

    public void UseItem(GameDef.EItemType itemType, float duraTime)
    {
        this.ItemMgr_.UseItem(itemType, duraTime);
    }

    /// <summary>
    /// The count is written after the shield item has started.
    /// </summary>
    public void UseItemShield(int count)
    {
        this.ItemMgr_.UseItem(GameDef.EItemType.ShieldEffect);
        MainController.Instance.MyPlayer.ShieldEffectCount = count;
    }

    public void ResetItem(GameDef.EItemType itemType)
    {
        this.ItemMgr_.ResetItem(itemType);
    }

    public bool IsItemUsing(GameDef.EItemType itemType)
    {
        return this.ItemMgr_.IsItemUsing(itemType);
    }

    public GameDef.EItemType NowUsingItem()
    {
        return this.ItemMgr_.NowUsingItem();
    }

    public void GamePause()
    {
        this.ItemMgr_.GamePause();
    }

    public void GameResume()
    {
        this.ItemMgr_.GameResume();
    }

    public void EnterDungeon()
    {
        this.ItemMgr_.EnterDungeon();
    }

    public void ExitDungeon()
    {
        this.ItemMgr_.ExitDungeon();
    }

    /// <summary>
    /// Turns spawning off on all three layers through EnableSpawning, unlike the single-layer
    /// methods below, which set each layer's Paused_ flag.
    /// </summary>
    public void StopSpawn()
    {
        this.ForegroundMoving_.EnableSpawning(false);
        this.ObstacleLayerInst.EnableSpawning(false);
        this.ItemLayerInst.EnableSpawning(false);
    }

    public void StopSpawnObstacle()
    {
        this.ObstacleLayerInst.Paused_ = true;
    }

    public void StartSpawnObstacle()
    {
        this.ObstacleLayerInst.Paused_ = false;
    }

    public void StopSpawnItem()
    {
        this.ItemLayerInst.Paused_ = true;
    }

    public void StartSpawnItem()
    {
        this.ItemLayerInst.Paused_ = false;
    }

    public void DestroyCurrFg()
    {
        this.ForegroundMoving_.DestroyCurrFg();
    }

    public void ChangeForeground(int bgId)
    {
        this.ForegroundMoving_.ChangeForeground(bgId);
    }

    public void ChangeBackground(int bgId)
    {
        if(this.BackgroundMoving_.ShouldChangeBg(bgId))
            this.BackgroundMoving_.ChangeBackground(bgId);
    }

    public int GetBackBgId()
    {
        // Returns 0 until Enable has created the background.
        if(this.BackgroundMoving_ != null)
            return this.BackgroundMoving_.GetCurrBgId();
        return 0;
    }

    public void SetForegroundSpawningState(bool state)
    {
        this.ForegroundMoving_.EnableSpawning(state);
    }

    /// <summary>
    /// Cancels any speed change in progress and starts one toward the scene's speeds, which saves
    /// the current settings if none are saved yet.
    /// </summary>
    public void SetTempMoveSpeed(GameDef.SceneDefine scene, bool isSave)
    {
        if(ChangeSpeedTask_ != null)
            this.StopCoroutine(ChangeSpeedTask_);
        ChangeSpeedTask_ = this.StartCoroutine(ChangeMoveSpeed(scene, true));
    }

    /// <summary>
    /// Returns at once if nothing was saved; otherwise it rebuilds the saved speed, rate and max as
    /// a scene and clears the slots before starting the change back, so the next SetTempMoveSpeed
    /// saves afresh.
    /// </summary>
    public void ResetMoveSpeed()
    {
        if(TempSpeedMultiplier_ <= 0)
            return;

        var scene = new GameDef.SceneDefine();

        scene.OriginSpeed = TempSpeedMultiplier_;
        scene.IncSpeedPerSec = TempSpeedIncreaseRate_;
        scene.MaxSpeed = TempMaxSpeed_;

        TempSpeedMultiplier_ = 0;
        TempSpeedIncreaseRate_ = 0;
        TempMaxSpeed_ = 0;

        if(ChangeSpeedTask_ != null)
            this.StopCoroutine(ChangeSpeedTask_);

        ChangeSpeedTask_ = this.StartCoroutine(ChangeMoveSpeed(scene, false));
    }

    IEnumerator ChangeMoveSpeed(GameDef.SceneDefine scene, bool isSave)
    {
        float changeStaticTime = 0.4f;
        // Nothing changes while the short sprint item is active; it is checked again every 0.4 s.
        while(ItemMgr_.IsItemUsing(GameDef.EItemType.ShortSprintsEffect))
        {
            yield return new WaitForSeconds(changeStaticTime);
        }
        float endSpeed = scene.OriginSpeed;
        float deltaSpeed = 0.1f;
        int changeCount = 0;
        int direction = 1;
        // Settings are saved only when none are saved yet, so chained temporary changes keep the
        // speeds from before the first one.
        if(isSave && TempSpeedMultiplier_ == 0)
            TempSpeedIncreaseRate_ = this.SpeedIncreaseRate;
        if(isSave && TempSpeedMultiplier_ == 0)
            TempMaxSpeed_ = this.MaxSpeed_;
        if(isSave && TempSpeedMultiplier_ == 0)
            TempSpeedMultiplier_ = this.SpeedMultiplier;
        // A gap of 0.5 or less is applied at once; after one frame the rest still runs, but the
        // gap is then close to zero, so changeCount is normally 0 and the same values are written
        // again.
        if(scene.OriginSpeed - this.SpeedMultiplier < -0.5f)
            direction = -1;
        else if(scene.OriginSpeed - this.SpeedMultiplier > 0.5f)
            direction = 1;
        else
        {
            this.SpeedMultiplier = scene.OriginSpeed;
            this.SpeedIncreaseRate = scene.IncSpeedPerSec;
            this.MaxSpeed_ = scene.MaxSpeed;
            yield return 0;
        }
        this.MaxSpeed_ = scene.MaxSpeed;
        // The ramp is zeroed so it doesn't fight the stepping; the scene's rate is restored after
        // the last step.
        this.SpeedIncreaseRate = 0;
        // Number of 0.1 steps, truncated: from 1.0 to 2.0 that is about 10 steps 0.4 s apart, some
        // 4 s of unpaused time; the final assignment covers any remainder smaller than a step.
        changeCount = (int)((scene.OriginSpeed - this.SpeedMultiplier) * direction / deltaSpeed);
        for(int i=0; i<changeCount; i++)
        {
            while(this.Paused)
            {
                yield return new WaitForSeconds(changeStaticTime);
            }
            this.SpeedMultiplier += deltaSpeed * direction;
            yield return new WaitForSeconds(changeStaticTime);
        }
        this.SpeedIncreaseRate = scene.IncSpeedPerSec;
        this.SpeedMultiplier = scene.OriginSpeed;
        yield return 0;
    }

    /// <summary>
    /// Does what StopGeneration does, and also stops big-gold spawning in endless mode, stops the
    /// music, shows the crash screen and saves mode data.
    /// </summary>
    public void OnPlayerDie()
    {
        this.SetPauseState(true);
        this.ForegroundMoving_.PauseWeather();
        this.SprayEffect_.gameObject.SetActive(false);
        this.ResetItem(GameDef.EItemType.ShieldEffect);
        LastSpeedMultiplier_ = this.SpeedMultiplier;
        this.CanModifySpeed_ = false;
        this.ItemLayerInst.EnableSpawning(false);
        if(GameModeManager.CurrMode.GameModeType == GameDef.EGameModeType.Infinite)
            BigGoldManager.Instance.EnableSpawning(false);
        this.IsAlive = false;
        AudioManager.Instance.ChangeMusic(null);
        MainController.Instance.ShowCrashScreen();
        GameModeManager.Instance.SaveData();
        FingerEffect.Instance.Open();
    }

    /// <summary>
    /// Lerps speed from its current value to newValue over time seconds, advancing only while
    /// unpaused; Mathf.Lerp clamps its factor to 1, so the last step lands exactly on newValue.
    /// </summary>
    IEnumerator ChangeScrollingMultiplier(float newValue, float time)
    {
        float i = 0f;
        float rate = 1 / time;
        float startValue = this.SpeedMultiplier;
        while(i < 1)
        {
            if(!this.Paused)
            {
                i += Time.deltaTime * rate;
                this.SpeedMultiplier = Mathf.Lerp(startValue, newValue, i);
            }
            yield return null;
        }
    }
}
