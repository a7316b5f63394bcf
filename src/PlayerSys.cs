/*
 * Exposes one saved player record as static reads and updates: coins, items, stars, passed levels,
 * best grades and distances, missions, roles, audio and rune levels. LoadArchive must run first,
 * because every member reads or writes Archive_. Archive_ holds record 0 from ArchiveManager, or a
 * newly built record that is added to it. The members change that shared object in place and do
 * not save it themselves. Several values also use the current game mode and scene from
 * GameModeManager.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 玩家入口系统
/// </summary>
public static class PlayerSys
{
    public const int ReviveNeedCoin = 1000;

    private static ArchiveDef.ArchiveData Archive_;

    /// <summary>
    /// Set only by LoadArchive: true when no record existed and a new one was built.
    /// </summary>
    public static bool IsFirstPlay
    {
        get;
        private set;
    }

    public static int UnlockedLevel
    {
        get
        {
            return Archive_.PassedLevel;
        }
    }

    public static int EquipedSkin
    {
        get
        {
            return Archive_.EquipedSkin;
        }
    }

    /// <summary>
    /// Reading this has a side effect. The first read on a record whose flag is false sets the flag
    /// and returns false, and every later read returns true.
    /// </summary>
    public static bool PlayStory
    {
        get
        {
            bool playStory;

            if (Archive_.PlayStory == false)
            {
                Archive_.PlayStory = true;
                playStory = false;
            }
            else
            {
                playStory = true;
            }

            return playStory;
        }
    }

    /// <summary>
    /// The Dramatic, Endless and Sprint mission members read and write the archive's Short, Middle
    /// and Long fields respectively.
    /// </summary>
    public static int MissionDramaticProgress
    {
        get
        {
            return Archive_.MissionShortProgress;
        }

        set
        {
            Archive_.MissionShortProgress = value;
        }
    }

    public static int MissionEndlessProgress
    {
        get
        {
            return Archive_.MissionMiddleProgress;
        }

        set
        {
            Archive_.MissionMiddleProgress = value;
        }
    }

    public static int MissionSprintProgress
    {
        get
        {
            return Archive_.MissionLongProgress;
        }

        set
        {
            Archive_.MissionLongProgress = value;
        }
    }

    public static int MissionDramaticID
    {
        get
        {
            return Archive_.MissionShortID;
        }

        set
        {
            Archive_.MissionShortID = value;
        }
    }

    public static int MissionEndlessID
    {
        get
        {
            return Archive_.MissionMiddleID;
        }

        set
        {
            Archive_.MissionMiddleID = value;
        }
    }

    public static int MissionSprintID
    {
        get
        {
            return Archive_.MissionLongID;
        }

        set
        {
            Archive_.MissionLongID = value;
        }
    }

    public static string UnavailableID
    {
        get
        {
            return Archive_.UnavailableID;
        }

        set
        {
            Archive_.UnavailableID = value;
        }
    }

    /// <summary>
    /// True only in Level mode when the current scene number equals PassedLevel, meaning the player
    /// is on the highest reachable level; RecordPassedLevel relies on this.
    /// </summary>
    public static bool IsUnlockedNewLevel
    {
        get
        {
            return GameModeManager.GameModeType == GameDef.EGameModeType.Level && Archive_.PassedLevel == GameModeManager.CurrScene.SceneNo;
        }
    }

    public static int GetSprintBestGrade()
    {
        return Archive_.SprintBestGrade;
    }

    public static int GetEndlessBestGrade()
    {
        return Archive_.InfniteBestGrade;
    }

    /// <summary>
    /// Returns the higher of nowGrade and the stored best for the mode, and stores nowGrade when it
    /// is higher. With 500 stored, 300 returns 500, while 700 is stored and returned. Level bests
    /// are indexed by sceneNo - 1, and any other mode returns nowGrade untouched.
    /// </summary>
    public static int GetBestGrade(int sceneNo, int nowGrade, GameDef.EGameModeType modeType)
    {
        switch (modeType)
        {
            case GameDef.EGameModeType.Level:
                {
                    if (nowGrade > Archive_.LevelBestGrade[sceneNo - 1])
                    {
                        Archive_.LevelBestGrade[sceneNo - 1] = nowGrade;
                    }
                    else
                    {
                        nowGrade = Archive_.LevelBestGrade[sceneNo - 1];
                    }
                }
                break;

            case GameDef.EGameModeType.Sprint:
                {
                    if (nowGrade > Archive_.SprintBestGrade)
                    {
                        Archive_.SprintBestGrade = nowGrade;
                    }
                    else
                    {
                        nowGrade = Archive_.SprintBestGrade;
                    }
                }

                break;

            case GameDef.EGameModeType.Infinite:
                {
                    if (nowGrade > Archive_.InfniteBestGrade)
                    {
                        Archive_.InfniteBestGrade = nowGrade;
                    }
                    else
                    {
                        nowGrade = Archive_.InfniteBestGrade;
                    }
                }
                break;
        }

        return nowGrade;
    }

    /// <summary>
    /// 增加金币
    /// </summary>
    /// <param name="value"></param>
    public static void AddCoin(int value)
    {
        // Negative amounts are logged and ignored, so AddCoin cannot lower the balance.
        if (value < 0)
        {
            Debugger.Log("金币设置出错", DebugType.Debug);
            return;
        }

        Archive_.Coin += value;
    }

    /// <summary>
    /// 花费金币
    /// </summary>
    /// <param name="value"></param>
    public static void SpendCoin(int value)
    {
        // As in AddCoin, negative amounts are rejected; a valid amount is subtracted as given.
        if (value < 0)
        {
            Debugger.Log("金币设置出错", DebugType.Debug);
            return;
        }

        Archive_.Coin -= value;
    }

    /// <summary>
    /// 获取金币数量
    /// </summary>
    /// <returns></returns>
    public static int GetCoin()
    {
        return Archive_.Coin;
    }

    /// <summary>
    /// 记录单局最远距离
    /// </summary>
    public static void UpdateBestDistance()
    {
        // The best only rises: with a best of 800 and a run of 650, 800 is kept.
        if (Archive_.BestDistance < GameModeManager.CurrScene.CurrentDistance())
        {
            Archive_.BestDistance = GameModeManager.CurrScene.CurrentDistance();
        }

        // 当当前游戏模式为无尽模式时记录跑到总距离
        if (GameModeManager.CurrMode.GameModeType == GameDef.EGameModeType.Infinite)
        {
            // Each call adds the whole current distance to the total.
            Archive_.TotalDistance += GameModeManager.CurrScene.CurrentDistance();
        }
    }

    /// <summary>
    /// 获取当前存档最大距离
    /// </summary>
    /// <returns></returns>
    public static int GetBestDistance()
    {
        return Archive_.BestDistance;
    }

    /// <summary>
    /// 获取剩余道具数
    /// </summary>
    public static int GetRemainItem(GameDef.EItemType itemType)
    {
        // Unknown item types log an error and return -1, which callers can tell apart from a real
        // count of 0.
        switch (itemType)
        {
            case GameDef.EItemType.Speed:
                {
                    return Archive_.SpeedItem;
                }

            case GameDef.EItemType.Shield:
                {
                    return Archive_.ShieldItem;
                }

            case GameDef.EItemType.Revive:
                {
                    return Archive_.ReviveItem;
                }

            case GameDef.EItemType.SonicBlast:
                {
                    return Archive_.SonicWaveItem;
                }

            default:

                Debugger.LogError("道具获得出错");

                return -1;
        }
    }

    /// <summary>
    /// 使用道具,存在道具时返回真,否则返回假
    /// </summary>
    /// <param name="itemType"></param>
    public static bool UseItem(GameDef.EItemType itemType)
    {
        // A count is lowered only when it is above 0, so this method never drives a count
        // negative; an unknown type returns false and changes nothing.
        bool isUsed = false;

        switch (itemType)
        {
            case GameDef.EItemType.Speed:
                {
                    if (Archive_.SpeedItem > 0)
                    {
                        Archive_.SpeedItem -= 1;
                        isUsed = true;
                    }
                }

                break;

            case GameDef.EItemType.Shield:
                {
                    if (Archive_.ShieldItem > 0)
                    {
                        Archive_.ShieldItem -= 1;
                        isUsed = true;
                    }
                }

                break;

            case GameDef.EItemType.Revive:
                {
                    if (Archive_.ReviveItem > 0)
                    {
                        Archive_.ReviveItem -= 1;
                        isUsed = true;
                    }
                }

                break;

            case GameDef.EItemType.SonicBlast:
                {
                    if (Archive_.SonicWaveItem > 0)
                    {
                        Archive_.SonicWaveItem -= 1;
                        isUsed = true;
                    }
                }
                break;
        }

        return isUsed;
    }

    /// <summary>
    /// 增加道具数量
    /// </summary>
    /// <param name="itemType">道具类型</param>
    public static void AddItemNum(GameDef.EItemType itemType)
    {
        // Each call adds exactly one; an unknown type changes nothing.
        switch (itemType)
        {
            case GameDef.EItemType.Speed:
                {
                    Archive_.SpeedItem += 1;
                }

                break;

            case GameDef.EItemType.Shield:
                {
                    Archive_.ShieldItem += 1;
                }

                break;

            case GameDef.EItemType.Revive:
                {
                    Archive_.ReviveItem += 1;
                }

                break;

            case GameDef.EItemType.SonicBlast:
                {
                    Archive_.SonicWaveItem += 1;
                }
                break;
        }
    }

    /// <summary>
    /// 设置是否静音
    /// </summary>
    /// <param name="mute"></param>
    public static void SetAudioMute(bool mute)
    {
        Archive_.MuteAudio = mute;
    }

    /// <summary>
    /// 获取是否静音
    /// </summary>
    /// <returns></returns>
    public static bool IsAudioMute()
    {
        return Archive_.MuteAudio;
    }

    /// <summary>
    /// 是否通过某关
    /// </summary>
    /// <param name="value"></param>
    public static bool HasPassedLevel(int value)
    {
        // PassedLevel starts at 1 on a new record, so HasPassedLevel(1) is true from the first
        // play.
        return Archive_.PassedLevel >= value;
    }

    /// <summary>
    /// 添加使用的星石数量
    /// </summary>
    /// <param name="num"></param>
    public static void RecordUseStar(int num)
    {
        // The used count only accumulates; GetCurrentStar subtracts it from the earned total.
        Archive_.UseStar += num;
    }

    /// <summary>
    /// 获取可使用的星石数
    /// </summary>
    /// <returns></returns>
    public static int GetCurrentStar()
    {
        // If more stars are recorded as used than were earned, an error is logged and 0 is
        // returned instead of a negative count; otherwise 30 earned and 12 used gives 18.
        if (Archive_.UseStar > GetAllStarNum())
        {
            Debug.LogError("星石数量错误");
            return 0;
        }

        return GetAllStarNum() - Archive_.UseStar;
    }

    /// <summary>
    /// 获取获得星石数量,主要用于机器人和商店的判断
    /// </summary>
    /// <returns></returns>
    public static int GetAllStarNum()
    {
        // Earned stars are the sum of the best count stored per level, whatever has been spent.
        int starNum = 0;

        for (int i = 0; i < Archive_.StarList.Count; i++)
        {
            starNum += Archive_.StarList[i];
        }

        return starNum;
    }

    /// <summary>
    /// 获取已通过的最高关卡
    /// </summary>
    /// <returns></returns>
    public static int GetPassedLevel()
    {
        return Archive_.PassedLevel;
    }

    /// <summary>
    /// 记录通关数
    /// </summary>
    public static bool RecordPassedLevel()
    {
        // Only clearing the highest reachable level raises PassedLevel. With PassedLevel 3,
        // clearing scene 3 makes it 4 and returns true, while clearing scene 2 returns false.
        if (IsUnlockedNewLevel)
        {
            Archive_.PassedLevel += 1;
            return true;
        }

        return false;
    }

    /// <summary>
    /// 更新指定关卡星星
    /// </summary>
    /// <param name="level"></param>
    /// <param name="star"></param>
    public static void RecordLevelStar(int level, int star)
    {
        // level is 1-based and becomes the list index below. Only a higher star count replaces the
        // stored one, so with 2 stored, earning 1 keeps 2.
        if (level < 1 || star < 0)
        {
            Debugger.LogError("UpdateLevelStart,数据错误");
            return;
        }

        level -= 1;

        int oldStar = Archive_.StarList[level];

        if (oldStar < star)
        {
            oldStar = star;
        }

        Archive_.StarList[level] = oldStar;
    }

    /// <summary>
    /// 获取已通过关卡星星数
    /// </summary>
    public static List<int> GetStarLevel()
    {
        // The archive's own list is returned, so a caller changing it changes the record.
        return Archive_.StarList;
    }

    /// <summary>
    /// 获取当前星级
    /// </summary>
    /// <param name="levelIndex"></param>
    /// <returns></returns>
    public static int GetStarNum(int levelIndex)
    {
        // Unlike RecordLevelStar, this takes a 0-based index.
        return Archive_.StarList[levelIndex];
    }

    /// <summary>
    /// 获取已激活玩家角色
    /// </summary>
    /// <returns></returns>
    public static List<int> GetActivedRole()
    {
        return Archive_.ActivedRoleList;
    }

    /// <summary>
    /// 获取已解锁的角色
    /// </summary>
    /// <returns></returns>
    public static List<GameDef.UnlockRoleDefine> GetUnlockedRole()
    {
        // A role counts as unlocked once total earned stars reach its NeedStar, so with 10 stars a
        // role needing 10 is unlocked. GetLockedRole uses the opposite test, so the two lists
        // split the configured roles between them.
        List<GameDef.UnlockRoleDefine> allRoleList = GlobalConfig.GetProtoAllRole();

        List<GameDef.UnlockRoleDefine> unlockedRoleList = new List<GameDef.UnlockRoleDefine>();

        int starNum = GetAllStarNum();

        for (int i = 0; i != allRoleList.Count; ++i)
        {
            if (allRoleList[i].NeedStar <= starNum)
            {
                unlockedRoleList.Add(allRoleList[i]);
            }
        }

        return unlockedRoleList;
    }

    /// <summary>
    /// 获取未解锁的角色
    /// </summary>
    /// <returns></returns>
    public static List<GameDef.UnlockRoleDefine> GetLockedRole()
    {
        List<GameDef.UnlockRoleDefine> allRoleList = GlobalConfig.GetProtoAllRole();

        List<GameDef.UnlockRoleDefine> lockedRoleList = new List<GameDef.UnlockRoleDefine>();

        int starNum = GetAllStarNum();

        for (int i = 0; i != allRoleList.Count; ++i)
        {
            if (allRoleList[i].NeedStar > starNum)
            {
                lockedRoleList.Add(allRoleList[i]);
            }
        }

        return lockedRoleList;
    }

    /// <summary>
    /// 增加已激活的角色
    /// </summary>
    /// <param name="roleId"></param>
    public static void AddActivedRole(int roleId)
    {
        // Keeps the list free of duplicates; repeating an id does nothing.
        if (Archive_.ActivedRoleList.Contains(roleId) == false)
        {
            Archive_.ActivedRoleList.Add(roleId);
        }
    }

    /// <summary>
    /// 获取已激活的角色数量
    /// </summary>
    /// <returns></returns>
    public static int GetActiveRoleCount()
    {
        return Archive_.ActivedRoleList.Count;
    }

    /// <summary>
    /// 激活某角色
    /// </summary>
    /// <param name="roleId"></param>
    public static void ActiveRole(int roleId)
    {
        // Only sets the equipped id; it neither checks nor adds to ActivedRoleList.
        Archive_.EquipedSkin = roleId;
    }

    /// <summary>
    /// 某个关卡类的开启动画
    /// </summary>
    public static void PlayLevelUnlockAnim()
    {
        // Each call advances the stored progress by one.
        Archive_.UnLockAniProgress += 1;
    }

    /// <summary>
    /// 获取某个关卡类的动画进度
    /// </summary>
    /// <returns></returns>
    public static int GetUnlockAniProgress()
    {
        return Archive_.UnLockAniProgress;
    }

    public static bool LoadComplete { get; private set; }

    /// <summary>
    /// 加载存档
    /// </summary>
    public static void LoadArchive()
    {
        // LoadComplete stays false while the record is read or built.
        LoadComplete = false;

        Archive_ = ArchiveManager.Instance.GetArchiveData(0);

        // A null record means none was stored, so a new one is filled with starting values and
        // handed to ArchiveManager.
        if (Archive_ == null)
        {
            IsFirstPlay = true;
            Archive_ = new ArchiveDef.ArchiveData();

            //如果本地没有存档,初始化存档数据
            Archive_.Coin = 0;
            Archive_.PassedLevel = 1;

            Archive_.MuteAudio = false;

            Archive_.BestDistance = 0;

            Archive_.ReviveItem = Archive_.SonicWaveItem = Archive_.ShieldItem = Archive_.SpeedItem = 0;
            Archive_.UnavailableID = string.Empty;

            Archive_.MissionShortProgress = 0;
            Archive_.MissionMiddleProgress = 0;
            Archive_.MissionLongProgress = 0;
            // All three mission ids start at -1, and their progress starts at 0.
            Archive_.MissionLongID = Archive_.MissionMiddleID = Archive_.MissionShortID = -1;

            //目前只考虑一种皮肤
            Archive_.EquipedSkin = 1;
            Archive_.ActivedRoleList.Clear();
            // The starting skin 1 is also recorded as activated, so a new record begins with its
            // equipped role in ActivedRoleList.
            Archive_.ActivedRoleList.Add(Archive_.EquipedSkin);

            Archive_.StarList.Clear();

            // Twelve star slots and twelve best-grade slots are created, giving the index range 0
            // to 11 used by RecordLevelStar, GetStarNum and GetBestGrade.
            for (int i = 0; i < 12; ++i)
            {
                Archive_.StarList.Add(0);
            }

            for (int i = 0; i < 12; i++)
            {
                Archive_.LevelBestGrade.Add(0);
            }

            Archive_.SprintBestGrade = 0;
            Archive_.InfniteBestGrade = 0;

            Archive_.UnLockAniProgress = 0;

            Archive_.FileVersion = 1;

            // One rune entry at level 1 is added for each value of ERuneCombineType.
            foreach (GameDef.ERuneCombineType effect in System.Enum.GetValues(typeof(GameDef.ERuneCombineType)))
            {
                ArchiveDef.RuneEffectLevel runeEffectLevel = new ArchiveDef.RuneEffectLevel();
                runeEffectLevel.RuneEffectType = (int)effect;
                runeEffectLevel.Level = 1;
                Archive_.RuneEffectLevelInfoList.Add(runeEffectLevel);
            }

            ArchiveManager.Instance.AddArchiveData(Archive_);
        }
        //如果本地已有测试存档(版本0)更新至现有版本(版本1)
        else if (Archive_.FileVersion == 0)
        {
            // A version-0 record is raised to version 1 and given the same level-1 rune entries as
            // a new record; any other version is used as loaded.
            Archive_.FileVersion = 1;

            foreach (GameDef.ERuneCombineType effect in System.Enum.GetValues(typeof(GameDef.ERuneCombineType)))
            {
                ArchiveDef.RuneEffectLevel runeEffectLevel = new ArchiveDef.RuneEffectLevel();
                runeEffectLevel.RuneEffectType = (int)effect;
                runeEffectLevel.Level = 1;
                Archive_.RuneEffectLevelInfoList.Add(runeEffectLevel);
            }

            IsFirstPlay = false;
        }
        else
        {
            IsFirstPlay = false;
        }

        LoadComplete = true;
    }

    /// <summary>
    /// 获取效果对应符文等级
    /// </summary>
    /// <param name="effectType"></param>
    public static int GetRuneGroupLevelByID(GameDef.ERuneCombineType effectType)
    {
        // Searches the list in order by effect type; an effect with no stored entry reports level
        // 1, the same as the starting level.
        List<ArchiveDef.RuneEffectLevel> runeEffectLevels = Archive_.RuneEffectLevelInfoList;

        for (int i = 0; i < runeEffectLevels.Count; i++)
        {
            if (runeEffectLevels[i].RuneEffectType == (int)effectType)
            {
                return runeEffectLevels[i].Level;
            }
        }

        return 1;
    }
}
