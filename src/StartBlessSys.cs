/*
 * Manages pre-run blessings: each type has a level kept in archive slot 0, is bought for a fixed
 * coin price and is applied as a timed item in the current scene. The singleton is created on
 * first access and Init runs then, so the saved list is loaded, and seeded if short, before any
 * other method reads it. Levels come from the saved list, while effect lengths and definitions
 * come from GlobalConfig by type and level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameDef;

public class StartBlessSys
{
    private static StartBlessSys Instance_;
    public static StartBlessSys Instance
    {
        get 
        {
            if (Instance_ == null)
            {
                Instance_ = new StartBlessSys();
                Instance_.Init();
            }
            return Instance_;
        }
    }

    /// <summary>
    /// StartBlessCount is the number of entries Init expects in the saved list; StartBlessCoin is
    /// the price of one use.
    /// </summary>
    public const int StartBlessCount = 3;
    public const int StartBlessCoin = 600;
    
    private List<ArchiveDef.StartBlessLevel> SaveDB_;
    private static int MaxBlessLevel = 3;

    public StartBlessDefine GetBlessDefine(BlessType type, int level)
    {
        return GlobalConfig.GetBlessDefine(type, level);
    }

    public void UseStartBless(BlessType type)
    {
        int lv = GetTypeLevel(type);
        // The level and effect count are read before the coin check, so they are fetched even when
        // the purchase fails.
        int time = GlobalConfig.GetBlessCount(type, lv);
        // With 650 coins the price is spent, leaving 50, and the effect applies; with 599 nothing
        // happens and nothing is reported.
        if (PlayerSys.GetCoin() >= StartBlessCoin)
        {
            PlayerSys.SpendCoin(StartBlessCoin);
            BlessHandle(type, time);
        }
    }

    public void BlessLevelUp(BlessType type)
    {
        // Every entry of the type is raised by one, so duplicate entries all rise; no maximum is
        // checked here, and the archive is saved on each call.
        for (int i = 0; i < SaveDB_.Count; i++)
        {
            if (type == (BlessType)SaveDB_[i].BlessType)
                SaveDB_[i].Level += 1;
        }
        ArchiveManager.Instance.SaveArchive();
    }

    public int GetTypeLevel(BlessType type)
    {
        for (int i = 0; i < SaveDB_.Count; i++)
        {
            if (type == (BlessType)SaveDB_[i].BlessType)
                return SaveDB_[i].Level;
        }
        // A type with no entry reads as level 0, which GetTypeInfo then passes to GlobalConfig.
        return 0;
    }

    public StartBlessDefine GetTypeInfo(BlessType type)
    {
        return GlobalConfig.GetBlessDefine(type, GetTypeLevel(type));
    }

    private void Init()
    {
        SaveDB_ = ArchiveManager.Instance.GetArchiveData(0).StartBlessLevelInfoList;
        // When the list has fewer than three entries, one level-1 entry each for AbsorbCoin,
        // Shield and Speed is appended and then saved.
        if (SaveDB_ == null || SaveDB_.Count < StartBlessCount)
        {
            ArchiveDef.StartBlessLevel level = new ArchiveDef.StartBlessLevel();
            level.BlessType = (int)BlessType.SB_AbsorbCoin;
            level.Level = 1;
            SaveDB_.Add(level);
            level = new ArchiveDef.StartBlessLevel();
            level.BlessType = (int)BlessType.SB_Shield;
            level.Level = 1;
            SaveDB_.Add(level);
            level = new ArchiveDef.StartBlessLevel();
            level.BlessType = (int)BlessType.SB_Speed;
            level.Level = 1;
            SaveDB_.Add(level);
            ArchiveManager.Instance.SaveArchive();
        }
    }

    private void BlessHandle(BlessType type, int count)
    {
        Debugger.Log("持续效果长度 : " + count, DebugType.Debug);
        switch (type)
        {
            case BlessType.SB_AbsorbCoin:
                // count is the configured length for the current level. AbsorbCoin and Speed pass
                // it as a float item duration, while Shield passes it to UseItemShield unchanged.
                GameModeManager.CurrScene.UseItem(EItemType.AbsorbCoinEffect, (float)count);
                break;
            case BlessType.SB_Shield:
                GameModeManager.CurrScene.UseItemShield(count);
                break;
            case BlessType.SB_Speed:
                GameModeManager.CurrScene.UseItem(EItemType.ShortSprintsEffect, (float)count);
                break;
            default:
                break;
        }
    }

    private void GameCenterCommit(BlessType type)
    {
        ArchiveDef.ArchiveData archive = ArchiveManager.Instance.GetArchiveData(0);
        switch (type)
        {
            case BlessType.SB_AbsorbCoin:
                archive.ShenCiLingYuan += 1;
                GameCenterManager.ReportProgress("shencilingyuan", archive.ShenCiLingYuan / 3);
                break;
            case BlessType.SB_Shield:
                archive.YuFengZhiLing += 1;
                GameCenterManager.ReportProgress("yufengzhiling", archive.YuFengZhiLing / 3);
                break;
            case BlessType.SB_Speed:
                archive.BuXiuZhiQu += 1;
                GameCenterManager.ReportProgress("buxiuzhiqu", archive.BuXiuZhiQu / 3);
                break;
            default:
                break;
        }
        ArchiveManager.Instance.SaveArchive();
    }
}
