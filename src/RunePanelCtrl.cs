/*
 * Opens the rune panel and raises the level of a rune group type in the saved archive. Both
 * methods work on RuneEffectLevelInfoList from archive slot 0: opening passes it to RunePanel for
 * display, while a level-up changes it and then calls SaveArchive.
 */
using UnityEngine;
using GameDef;
using System.Collections.Generic;

class RunePanelCtrl
{
    private RunePanelCtrl() { }
    public static readonly RunePanelCtrl Instance = new RunePanelCtrl();

    public void OpenRunePanel()
    {
        // The panel is filled with the saved levels before it is made active; then the game-ready
        // panel is hidden, its play button is disabled and GameReadyBtnEnable is raised with false
        // for any listener.
        RunePanel.Instance.Updata(ArchiveManager.Instance.GetArchiveData(0).RuneEffectLevelInfoList, false, false, false);
        MainController.Instance.OnGameReadyPanelHide();
        MainController.Instance.SetGameReadyPlayButtonState(false);
        RunePanel.Instance.gameObject.SetActive(true);
        EventDispatcher.TriggerEvent(GameEvent.ViewEvent.GameReadyBtnEnable, false);
    }

    public void RuneGroupLevelUp(int type)
    {
        List<ArchiveDef.RuneEffectLevel> effectList = ArchiveManager.Instance.GetArchiveData(0).RuneEffectLevelInfoList;
        int num = -1;
        // Linear search for the first entry whose RuneEffectType equals type; num stays -1 when
        // none matches.
        for (int i = 0; i < effectList.Count; i++)
        {
            if (effectList[i].RuneEffectType == type)
            {
                num = i;
                break;
            }
        }
        if (num == -1)
        {
            // A type with no saved entry is added straight at level 2, so the first upgrade of a
            // new type yields Level 2. An existing entry goes up by one, and no upper bound is
            // checked here.
            ArchiveDef.RuneEffectLevel effect = new ArchiveDef.RuneEffectLevel();
            effect.Level = 2;
            effect.RuneEffectType = type;
            effectList.Add(effect);
            num = effectList.Count - 1;
        }
        else
        {
            effectList[num].Level += 1;
        }
        // SaveArchive is called on every upgrade, whichever branch ran.
        ArchiveManager.Instance.SaveArchive();
    }

    private void GameCenterCommit(ERuneCombineType type)
    {
        ArchiveDef.ArchiveData archive = ArchiveManager.Instance.GetArchiveData(0);
        switch (type)
        {
            case ERuneCombineType.DarkWay:
                archive.MingYunFeiFan += 1;
                GameCenterManager.ReportProgress("mingyunfeifan", archive.MingYunFeiFan/3);
                break;
            case ERuneCombineType.SafeWay:
                archive.JingMiPingHe += 1;
                GameCenterManager.ReportProgress("jingmipinghe", archive.JingMiPingHe / 3);
                break;
            case ERuneCombineType.WaterFairy:
                archive.HeQingHaiYan += 1;
                GameCenterManager.ReportProgress("heqinghaiyan", archive.HeQingHaiYan / 3);
                break;
            case ERuneCombineType.MerMan:
                archive.ManBuYuZhong += 1;
                GameCenterManager.ReportProgress("manbuyuzhong", archive.ManBuYuZhong / 3);
                break;
            case ERuneCombineType.Bird:
                archive.ZhanChiFeiXiang += 1;
                GameCenterManager.ReportProgress("zhanchifeixiang", archive.ZhanChiFeiXiang / 3);
                break;
            case ERuneCombineType.LongBlast:
                archive.FengLingZhiZhu += 1;
                GameCenterManager.ReportProgress("fenglingzhizhu", archive.FengLingZhiZhu / 3);
                break;
            case ERuneCombineType.CoinMultiplication:
                archive.FengRangShenLing += 1;
                GameCenterManager.ReportProgress("fengrangshenling", archive.FengRangShenLing / 3);
                break;
            case ERuneCombineType.BigCoinRate:
                archive.HaoYunChangZhu += 1;
                GameCenterManager.ReportProgress("haoyunchangzhu", archive.HaoYunChangZhu / 3);
                break;
            case ERuneCombineType.WealthWay:
                archive.JinYuManTang += 1;
                GameCenterManager.ReportProgress("jinyumantang", archive.JinYuManTang / 3);
                break;
            case ERuneCombineType.SunShine:
                archive.QingKongWanLi += 1;
                GameCenterManager.ReportProgress("qingkongwanli", archive.QingKongWanLi / 3);
                break;
            default:
                break;
        }
        ArchiveManager.Instance.SaveArchive();
    }
}
