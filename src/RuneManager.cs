/*
 * Drives the in-run rune system. Each picked rune applies its own effect at once, and each third
 * distinct rune completes a set that is matched against the configured rune groups. A matched
 * group applies its combined effects: skin, controls, weather, coin rules and items. When the
 * group has a duration, a stoppable coroutine counts that time down and then undoes the group
 * through Reset. Shared state is the current set of picked runes, CurRuneGroup and the running
 * countdown task, and mission counters on the player's CurMissionDataProcess are raised for each
 * rune picked and each group triggered.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameDef;

public class RuneManager
{
    private RuneManager() { }
    public static readonly RuneManager Instance = new RuneManager();

    /// <summary>
    /// 当前局内正在进行的符文Group
    /// </summary>
    public RuneGroupDefine CurRuneGroup { get; set; }

    private List<RuneDefine> _RuneDefineList = new List<RuneDefine>();
    private Task _DuraTimeTask;

    /// <summary>
    /// Restores the run's defaults: it empties the set, drops the current group and stops any
    /// countdown, then resets the big-coin adjustment, coin multiplier, touch controls and weather.
    /// BigGoldManager is null-checked, but MainController's player and WeatherManager are used
    /// directly, so both must exist when this runs.
    /// </summary>
    public void Reset()
    {
        _RuneDefineList.Clear();
        CurRuneGroup = null;
        if (_DuraTimeTask != null && _DuraTimeTask.Running)
        {
            _DuraTimeTask.Stop();
        }
        if (BigGoldManager.Instance != null)
        {
            BigGoldManager.Instance.ProbobilityAdJustTemp = 0;
        }
        MainController.Instance.MyPlayer.CoinMultiplicator = 1;
        MainController.Instance.MyPlayer.ChangeTouchControlParams(Scene.Infinite);
        WeatherManager.Instance.Reset();
    }

    /// <summary>
    /// 吃到符文的表现层处理
    /// </summary>
    /// <param name="rune"></param>
    public void PickupRune(RuneDefine rune)
    {
        // A rune already in the set is not added again and raises no events, but its effect and
        // mission count below still apply.
        if (!_RuneDefineList.Contains(rune))
        {
            _RuneDefineList.Add(rune);
            EventDispatcher.TriggerEvent(GameEvent.RuneSystem.OnPickRune, rune);
            EventDispatcher.TriggerEvent(GameEvent.ViewEvent.OnPickRuneView, rune);
        }
        ProcessRuneEfect(rune);

        // The set grows by at most one per call and is emptied here, so this branch runs exactly
        // when the third distinct rune arrives.
        if (_RuneDefineList.Count >= 3)
        {
            EventDispatcher.TriggerEvent(GameEvent.ViewEvent.OnPickRuneGroupView);
            // May return null when no configured group matches the three runes or the player's
            // level; then no group effect plays and the runes are still cleared.
            RuneGroupDefine runeGroup = GetCurRuneGroupDefine();
            CurRuneGroup = runeGroup;
            if (runeGroup != null)
            {
                ProcessRuneGroupEffect(runeGroup);
            }
            _RuneDefineList.Clear();
        }
    }

    public void ProcessRuneEfect(RuneDefine rune)
    {
        // Rune types not listed here apply no effect, but RecordMissionHandle still counts them.
        switch (rune.RuneType)
        {
            //吸金符文处理
            case ERuneType.AbsorbCoin:
                GameModeManager.CurrScene.UseItem(EItemType.AbsorbCoinEffect);
                break;
            //加金币符文处理
            case ERuneType.AwardCoin:
                // The player's position is taken before the coin award and given to the particle
                // spawn as its starting point.
                Vector2 initPos = MainController.Instance.MyPlayer.transform.position;
                AudioManager.Instance.PlayCoinCollected();
                GameModeManager.Instance.MissionAward(rune.Value);
                MainController.Instance.UpdateCoin(GameModeManager.Instance.GetCollectedCoins());
                GameModeManager.CurrScene.AddCoinParticle(ref initPos);
                break;
            //护盾符文
            case ERuneType.RuneShield:
                // An active shield is left running rather than restarted.
                if (!GameModeManager.CurrScene.IsItemUsing(EItemType.ShieldEffect))
                {
                    GameModeManager.CurrScene.UseItem(EItemType.ShieldEffect);
                }
                break;
            case ERuneType.BlastWave:
                GameModeManager.CurrScene.UseItem(EItemType.SonicBlast);
                break;
            case ERuneType.ShortSprints:
                GameModeManager.CurrScene.UseItem(EItemType.ShortSprintsEffect);
                break;
        }
        RecordMissionHandle(rune.RuneType);
    }

    /// <summary>
    /// 吃到符文的记录
    /// </summary>
    /// <param name="type"></param>
    private void RecordMissionHandle(ERuneType type)
    {
        // Every rune adds to GainEveryRune; RuneShield has no counter of its own here.
        CompleteMissionData data = MainController.Instance.MyPlayer.CurMissionDataProcess;
        data.GainEveryRune++;
        if (type == ERuneType.AbsorbCoin)
            data.GainSuckCoinRune++;
        if (type == ERuneType.BlastWave)
            data.GainBlastRune++;
        if (type == ERuneType.AwardCoin)
            data.GainAddCoinRune++;
        if (type == ERuneType.ShortSprints)
            data.GainShortSprintRune++;
    }

    /// <summary>
    /// 获取当前符文组合的RuneGroup定义
    /// </summary>
    /// <returns></returns>
    private RuneGroupDefine GetCurRuneGroupDefine()
    {
        // Matches the three picked IDs against each group's three rune slots in any order, so
        // picks 4, 9, 7 match a group whose slots are 7, 4, 9.
        List<RuneGroupDefine> list = GlobalConfig.GetRuneGroupDefine();
        ERuneCombineType type = ERuneCombineType.RuneCombineNone;
        int num = 1;
        for (int i = 0; i < list.Count; i++)
        {
            RuneGroupDefine rg = list[i];
            if (rg.Rune1 == _RuneDefineList[0].ID || rg.Rune2 == _RuneDefineList[0].ID || rg.Rune3 == _RuneDefineList[0].ID)
            {
                if (rg.Rune1 == _RuneDefineList[1].ID || rg.Rune2 == _RuneDefineList[1].ID || rg.Rune3 == _RuneDefineList[1].ID)
                {
                    if (rg.Rune1 == _RuneDefineList[2].ID || rg.Rune2 == _RuneDefineList[2].ID || rg.Rune3 == _RuneDefineList[2].ID)
                    {
                        // The player's level for a combine type is fetched only when a matching
                        // entry's type differs from the previous match's, so consecutive entries
                        // of one type share a single lookup.
                        if (type != rg.RuneCombineType)
                        {
                            type = rg.RuneCombineType;
                            num = PlayerSys.GetRuneGroupLevelByID(type);
                        }
                        // Only the entry whose Level equals the player's level is returned. With
                        // matching entries at levels 1, 2 and 3 and player level 2, the level-1
                        // entry is skipped and the level-2 entry is returned; if nothing matches,
                        // the result is null.
                        if (rg.Level == num) 
                            return rg;
                    }
                }
            }
        }
        return null;
    }

    private void ProcessRuneGroupEffect(RuneGroupDefine RuneGroup)
    {
        Debug.Log("触发效果:" + RuneGroup.Name);
        //组特效层ID改变
        if (RuneGroup.GroupSeqID.Count != 0 && RuneGroup.GroupSeqID[0] != 0)
        {
            // Sent only when the sequence list is non-empty and its first ID is not 0; listeners
            // receive the ID list and the loop flag.
            EventDispatcher.TriggerEvent(GameEvent.RuneSystem.OnGroupIDChanged, RuneGroup.GroupSeqID, RuneGroup.GroupLoop);
        }
        //换肤
        if (!string.IsNullOrEmpty(RuneGroup.Skin) && RuneGroup.Skin != "Default")
        {
            // The sound depends on the skin name, and the avatar then changes to that skin; an
            // empty or Default skin keeps the current avatar.
            if (RuneGroup.Skin == "Mermaid")
            {
                AudioManager.Instance.PlayMermaid();
            }
            else if (RuneGroup.Skin == "Phoenix")
            {
                AudioManager.Instance.PlayPhoenix();
            }
            else
            {
                AudioManager.Instance.PlayRuneGroupChange();
            }
            MainController.Instance.MyPlayer.ChangeAvatar(RuneGroup.Skin, true, true);
        }
        //手柄面板
        if (RuneGroup.ControllerType != 0)
        {
            MainController.Instance.MyPlayer.ChangeTouchControlParams(RuneGroup.ControllerType);
        }
        //天气
        if (RuneGroup.WeatherType != 0)
        {
            WeatherManager.Instance.ActiveWeather((EWeatherType)RuneGroup.WeatherType);
        }
        //范围吸金
        if (RuneGroup.AbsorbCoin)
        {
            MainController.Instance.MyPlayer.SetAdsorbCoinCollider(true);
        }
        //加金币
        if (RuneGroup.RewardCoin != 0)
        {
            GameModeManager.Instance.MissionAward(RuneGroup.RewardCoin);
            MainController.Instance.UpdateCoin(GameModeManager.Instance.GetCollectedCoins());
        }
        //金币倍率
        if (RuneGroup.RuneCombineType == ERuneCombineType.CoinMultiplication)
        {
            // Coin multiplier and big-coin rate exclude each other within a group, chosen by its
            // combine type, and Value is cast to int before use.
            MainController.Instance.MyPlayer.CoinMultiplicator = (int)RuneGroup.Value;
        }
        //大金币概率
        else if (RuneGroup.RuneCombineType == ERuneCombineType.BigCoinRate)
        {
            BigGoldManager.Instance.ProbobilityAdJustTemp = (int)RuneGroup.Value;
        }

        //使用特效
        if (RuneGroup.RuneCombineType == ERuneCombineType.LongBlast)
        {
            // LongBlast runs the Speed item for the group's DuraTime and adds a speed blessing;
            // every other group type clears the screen instead.
            GameModeManager.CurrScene.UseItem(EItemType.Speed, RuneGroup.DuraTime);
            GameModeManager.Instance.Blessing((int)EBlessingType.SpeedBlessing);
        }
        else
        {
            GameModeManager.CurrScene.UseItem(EItemType.ClearScreenEffect);
        }
        //持续时间任务重置
        if (RuneGroup.DuraTime > 0.1f)
        {
            // Only groups lasting over 0.1 s pause item spawning and start a countdown; shorter
            // ones leave their multiplier, skin and other changes in place until something calls
            // Reset.
            GameModeManager.CurrScene.StopSpawnItem();
            // An earlier group's task still running is stopped, so it cannot end this group early.
            if (_DuraTimeTask != null && _DuraTimeTask.Running)
            {
                _DuraTimeTask.Stop();
            }
            // The coroutine is wrapped in a Task and kept so that Reset or the next group can stop
            // it.
            _DuraTimeTask = new Task(DuraTimeTask(RuneGroup.DuraTime), true);
        }
        RecordMissionHandle(RuneGroup.RuneCombineType);
    }

    IEnumerator DuraTimeTask(float time)
    {
        // Counts down in 0.2 s steps of WaitForSeconds, which uses scaled time. Steps taken while
        // the scene is paused do not reduce the remaining time, so 3.0 takes about 15 unpaused
        // steps (about 3 s) plus any paused time.
        while (time > 0)
        {
            if (!GameModeManager.CurrScene.Paused)
                time -= 0.2f;
            yield return new WaitForSeconds(0.2f);
        }
        //结束
        if (Instance.CurRuneGroup != null && (!string.IsNullOrEmpty(Instance.CurRuneGroup.Skin)) && Instance.CurRuneGroup.Skin != "Default")
        {
            MainController.Instance.MyPlayer.ChangeAvatar("Default", true, true);
        }
        if (CurRuneGroup != null && CurRuneGroup.AbsorbCoin)
        {
            MainController.Instance.MyPlayer.SetAdsorbCoinCollider(false);
        }
        EventDispatcher.TriggerEvent(GameEvent.ViewEvent.OnEndRuneGroupView);
        // Reset runs after the skin and collider checks because it sets CurRuneGroup to null,
        // which those checks read; spawning restarts last.
        Reset();
        GameModeManager.CurrScene.StartSpawnItem();
    }

    /// <summary>
    /// 触发Group的记录
    /// </summary>
    /// <param name="type"></param>
    private void RecordMissionHandle(ERuneCombineType type)
    {
        CompleteMissionData data = MainController.Instance.MyPlayer.CurMissionDataProcess;
        // Every triggered group adds to TriggerEveryRunes; BigCoinRate has no counter of its own
        // here, and this overload is chosen by the ERuneCombineType argument.
        data.TriggerEveryRunes++;
        if (type == ERuneCombineType.DarkWay)
            data.TriggerDarkPath++;
        if (type == ERuneCombineType.SafeWay)
            data.TriggerWellPath++;
        if (type == ERuneCombineType.WealthWay)
            data.TriggerWealthDoor++;
        if (type == ERuneCombineType.WaterFairy)
            data.TriggerWaterFairy++;
        if (type == ERuneCombineType.MerMan)
            data.TriggerMerman++;
        if (type == ERuneCombineType.Bird)
            data.TriggerMessenger++;
        if (type == ERuneCombineType.LongBlast)
            data.TriggerLongSprint++;
        if (type == ERuneCombineType.CoinMultiplication)
            data.TriggerCoinGain++;
    }

    private void GameCenterCommit(ERuneCombineType type)
    {
        ArchiveDef.ArchiveData archive = ArchiveManager.Instance.GetArchiveData(0);
        switch (type)
        {
            case ERuneCombineType.DarkWay:
                archive.AnChaoLaiXi += 1;
                GameCenterManager.ReportProgress("anchaolaixi", archive.AnChaoLaiXi/1000);
                break;
            case ERuneCombineType.SafeWay:
                archive.PingAnXiQi += 1;
                GameCenterManager.ReportProgress("pinganxiqi", archive.PingAnXiQi / 1000);
                break;
            case ERuneCombineType.WaterFairy:
                archive.ZhouLingDuHe += 1;
                GameCenterManager.ReportProgress("zhoulingduhe", archive.ZhouLingDuHe / 1000);
                break;
            case ERuneCombineType.MerMan:
                archive.YuLingJiangShen += 1;
                GameCenterManager.ReportProgress("yulingjiangshen", archive.YuLingJiangShen / 1000);
                break;
            case ERuneCombineType.Bird:
                archive.QingYuZhaoLai += 1;
                GameCenterManager.ReportProgress("qingyuzhaolai", archive.QingYuZhaoLai / 1000);
                break;
            case ERuneCombineType.LongBlast:
                archive.ChengFengJiXing += 1;
                GameCenterManager.ReportProgress("chengfengjixing", archive.ChengFengJiXing / 1000);
                break;
            case ERuneCombineType.CoinMultiplication:
                archive.FengShouYuYuan += 1;
                GameCenterManager.ReportProgress("fengshouyuyuan", archive.FengShouYuYuan / 1000);
                break;
            case ERuneCombineType.BigCoinRate:
                archive.RuQiFuZhi += 1;
                GameCenterManager.ReportProgress("ruqifuzhi", archive.RuQiFuZhi / 1000);
                break;
            case ERuneCombineType.WealthWay:
                archive.BaoZangMiJing += 1;
                GameCenterManager.ReportProgress("baozangmijing", archive.BaoZangMiJing / 1000);
                break;
            case ERuneCombineType.SunShine:
                archive.JiFengQingYang += 1;
                GameCenterManager.ReportProgress("jifengqingyang", archive.JiFengQingYang / 1000);
                break;
            default:
                break;
        }
        ArchiveManager.Instance.SaveArchive();
    }
}
