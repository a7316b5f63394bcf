/*
 * Tracks up to three running missions per save. Mission state is kept in three places: the save's
 * progress slots (MissionProgressList), cooldown entries (MissionCoolingList), and the in-memory
 * MisRuningList_, which is matched to the slots by position. DestributeMission loads saved slots,
 * and AddMission fills empty or finished slots with weighted random picks. CompleteMission adds a
 * run's counters to each slot, pays coins for finished missions, and starts cooldowns. After panel
 * animations, it calls AddMission to refill the slots.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameDef;
using ArchiveDef;

/// <summary>
/// Counters for one run. AddProgress reads exactly one field per mission type, and the float fields
/// are truncated to int when added.
/// </summary>
public class CompleteMissionData
{
    public int Distance = 0;
    public int Coin = 0;
    public int DestroyObstacle = 0;
    public float KeepShieldEnable = 0f;
    public int PlayAds = 0;
    public int DestroyEvilObstacle = 0;
    public int DestroyIrrlicht = 0;
    public int DestroyGhost = 0;
    public int GainEveryRune = 0;
    public int GainSuckCoinRune = 0;
    public int GainBlastRune = 0;
    public int GainAddCoinRune = 0;
    public int GainShortSprintRune = 0;
    public int TriggerEveryRunes = 0;
    public int TriggerDarkPath = 0;
    public int TriggerWellPath = 0;
    public int TriggerWealthDoor = 0;
    public int TriggerWaterFairy = 0;
    public int TriggerMerman = 0;
    public int TriggerMessenger = 0;
    public int TriggerLongSprint = 0;
    public int TriggerCoinGain = 0;
    public int TriggerBigCoinRate = 0;
    public int CollideWaterFairy = 0;
    public int WealthDoorAndCoin = 0;
    public int SuckCoinAndCoin = 0;
    public int RewardCoin = 0;
    public float DarkPath_Distance = 0f;
    public float Merman_Distance = 0f;
    public float Messenger_Distance = 0f;
}

public class MissionPushDefine
{
     public MissionInfoExDefine Mis;
     /// <summary>
     /// When true, AddMission may reuse this entry for a new mission and rewrite the progress slot
     /// at the same index.
     /// </summary>
     public bool Complate = false;
}
public class MissionSys{
    private ArchiveData SaveDB_;
    /// <summary>
    /// Mission definitions keyed by Id. A slot whose MissionId is missing here, including -1, is
    /// skipped by DestributeMission and CompleteMission.
    /// </summary>
    private Dictionary<int, MissionInfoExDefine> MisDictionary_;
    private const int MaxPullMissionCount = 3;
    public static readonly MissionSys Instance = new MissionSys();

    private List<MissionPushDefine> MisRuningList_ = new List<MissionPushDefine>();

    /// <summary>
    /// Holds each mission once per point of Weight. A mission with weight 3 appears three times, so
    /// it is about three times as likely as a weight-1 mission to come early after SortMis. A
    /// weight of 0 or less leaves the mission out entirely.
    /// </summary>
    private List<MissionInfoExDefine> MisSortList_ = new List<MissionInfoExDefine>();

    /// <summary>
    /// The save slot 0 and the mission table are read once, when the single Instance is built.
    /// </summary>
    private MissionSys()
    {
         SaveDB_ = ArchiveManager.Instance.GetArchiveData(0);
         MisDictionary_ = GlobalConfig.GetProtoMissions();
         foreach(MissionInfoExDefine mis in MisDictionary_.Values)
         {
             for (int i = 1; i <= mis.Weight; i++ )
             {
                 MisSortList_.Add(mis);
             }
         }

    }


    /// <summary>
    /// 任務發布
    /// </summary>
    public void DestributeMission()
    {
         // With no save data, the method does nothing and AddMission is never reached.
         if(SaveDB_ != null)
         {
            List<MissionProgress> missionProgressList = SaveDB_.MissionProgressList;
            List<MissionCooling> missionCoolingList = SaveDB_.MissionCoolingList;

            // Time is counted in whole seconds from DateTime.Now ticks. The same scale is used for
            // NextTime in CompleteMission.
            long tempTime = System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond;
            for (int cool = 0; cool < missionCoolingList.Count; cool++ )
            {
                if(tempTime >= missionCoolingList[cool].NextTime)
                {
                    missionCoolingList.Remove(missionCoolingList[cool]);
                    // Stepping the index back after a removal makes the loop examine the entry
                    // that shifted into this position.
                    cool--;
                }
            }

            // A loaded save's emptied slots (MissionId -1) have no running mission to line up
            // with, so they are dropped and AddMission fills new slots behind the kept ones.
            if (MisRuningList_.Count == 0)
            {
                missionProgressList.RemoveAll(p => p.MissionId == -1);
            }

            // Only the first three slots are read. Each slot with a known mission gets a running
            // entry until three exist, which keeps MisRuningList_ in slot order.
            for (int pro = 0; pro < MaxPullMissionCount; pro++)
            {
                if (pro < missionProgressList.Count && missionProgressList[pro] != null)
                {
                    if (!MisDictionary_.ContainsKey(missionProgressList[pro].MissionId))
                        continue;

                    MissionInfoExDefine tempMis = MisDictionary_[missionProgressList[pro].MissionId];
                    if (MisRuningList_.Count < MaxPullMissionCount)
                    {
                        MissionPushDefine mis = new MissionPushDefine();
                        mis.Mis = tempMis;
                        mis.Complate = false;
                        MisRuningList_.Add(mis);
                    }

                    // A mission with Isrefresh set to 1 loses its saved progress whenever missions
                    // are distributed. Because this runs on every call, it also resets progress
                    // for slots that already have a running entry.
                    if (tempMis.Isrefresh == 1)
                    {
                        missionProgressList[pro].Progress = 0;
                    }
                }
            }

            // Fills any slot still empty. When three saved missions were already loaded,
            // AddMission stops at its first check and only saves.
            AddMission();
            
        }
    }

    /// <summary>
    /// 增加任務
    /// </summary>
    public void AddMission()
    {
        List<MissionProgress> missionProgressList = SaveDB_.MissionProgressList;
        
        
        // Reshuffles the weighted list, so each call offers candidates in a new random order.
        SortMis();

        for (int i = 0; i < MisSortList_.Count;i++)
        {
            MissionInfoExDefine mis = MisSortList_[i];
            // Stops once three slots exist and none holds -1. With fewer slots, or with a -1 slot,
            // the search continues.
            if (missionProgressList.Count >= MaxPullMissionCount)
            {
                bool Full = true;
                for (int g = 0; g < missionProgressList.Count; g++)
                {
                    if (missionProgressList[g].MissionId == -1)
                    {
                        Full = false;
                    }
                }
                if (Full)
                {
                    break;
                }
            }

            // NoAdds becomes false when any running mission is an ads mission. That blocks a
            // second one, so at most one ads mission runs at a time.
            bool NoAdds = true;
            bool IsPull = false;
            for (int j = 0; j < MisRuningList_.Count; j++)
            {
                if (MisRuningList_[j].Mis.Id == mis.Id)
                {
                    IsPull = true;
                }
                if (MisDictionary_[MisRuningList_[j].Mis.Id].Type == MissionTypeEx.Ex_PlayAds)
                {
                    NoAdds = false;
                }
            }


            if (IsPull)
            {
                continue;
            }
            else if (!NoAdds && mis.Type == MissionTypeEx.Ex_PlayAds)
            {
                continue;
            }

            // The player's ads counter is cleared as soon as an ads mission is considered. This
            // happens before the cooling check, so the counter resets even if this candidate is
            // then skipped.
            if (mis.Type == MissionTypeEx.Ex_PlayAds)
            {
                MainController.Instance.MyPlayer.CurMissionDataProcess.PlayAds = 0;

            }

            // Duplicate copies of the same mission in MisSortList_ are rejected here, because the
            // first copy already occupies a slot.
            if (MissionIsCooling(mis.Id) || MissionIsPull(mis.Id))
            {
                continue;
            }

            // A new slot is appended only while fewer than three exist. In that case, the running
            // list also has fewer than three entries, so the else branch below appends in step
            // with it.
            if (missionProgressList.Count < MaxPullMissionCount)
            {
                MissionProgress temp = new MissionProgress();
                temp.MissionId = mis.Id;
                temp.Progress = 0;
                missionProgressList.Add(temp);
            }

            // When three missions are running, only a Complate entry can be replaced. For example,
            // with running [A done, B, C] and slots [-1, B, C], candidate D goes into entry 0 and
            // slot 0. The next pass then finds no -1 slot and breaks.
            if (MisRuningList_.Count >= MaxPullMissionCount)
            {
                for (int rIndex = 0; rIndex < MisRuningList_.Count; rIndex++)
                {
                    if (MisRuningList_[rIndex].Complate)
                    {
                        MisRuningList_[rIndex].Mis = mis;
                        MisRuningList_[rIndex].Complate = false;
                        missionProgressList[rIndex].MissionId = mis.Id;
                        missionProgressList[rIndex].Progress = 0;
                        break;
                    }
                }
            }
            else
            {
                MissionPushDefine temp = new MissionPushDefine();
                temp.Mis = mis;
                temp.Complate = false;
                MisRuningList_.Add(temp);
            }

        }

        // The archive is saved even when no mission was added.
        ArchiveManager.Instance.SaveArchive();

    }

    /// <summary>
    /// 完成時獲取獎勵在此函數里
    /// </summary>
    /// <param name="completeData">本局數據</param>
    public bool CompleteMission(CompleteMissionData completeData)
    {
        // The first call after startup loads the saved slots, so progress is applied to the right
        // missions.
        if (MisRuningList_.Count == 0)
        {
            DestributeMission();
        }

        bool saveNeed = false;

        List<MissionProgress> missionProgressList = SaveDB_.MissionProgressList;
        List<MissionCooling> missionCoolingList = SaveDB_.MissionCoolingList;
        List<int> complateMission = new List<int>();
        List<int> addProgressSlots = new List<int>();
        List<int> addProgressAmounts = new List<int>();
        int complateAddCoin = 0;

        for (int slot = 0; slot < missionProgressList.Count; slot++)
        {
            if (!MisDictionary_.ContainsKey(missionProgressList[slot].MissionId))
                continue;

            MissionInfoExDefine mission = MisDictionary_[missionProgressList[slot].MissionId];

            // MissionPreProcess stores each slot's progress before this run. The panel needs this
            // value to animate from the old progress to the new one.
            if (MissionPanel.Instance.MissionPreProcess.Count < slot+1)
            {
                MissionPanel.Instance.MissionPreProcess.Add(missionProgressList[slot].Progress);
            }
            else
            {
                MissionPanel.Instance.MissionPreProcess[slot] = missionProgressList[slot].Progress;
            }

            // AddProgress changes the saved slot directly. Only positive gains are passed to the
            // progress animation.
            int add = AddProgress(missionProgressList[slot], mission.Type, completeData);
            if (add > 0)
            {
                addProgressSlots.Add(slot);
                addProgressAmounts.Add(add);
                saveNeed = true;
            }

            // Level is the target. For example, with Level 500, saved progress 300 and Distance
            // 250, progress becomes 550, which is at least 500, so the mission completes.
            if (mission.Level > missionProgressList[slot].Progress)
            {
                continue;
            }

            complateMission.Add(slot);

            // Coins are credited right away. The total is kept only to show the coin animation
            // later.
            PlayerSys.AddCoin(mission.GainCount);
            complateAddCoin += mission.GainCount;

            // The slot is cleared to -1, which AddMission treats as free.
            missionProgressList[slot].MissionId = -1;
            missionProgressList[slot].Progress = 0;

            // The matching running entry is flagged, so AddMission can reuse that position for a
            // new mission.
            for (int i = 0; i < MisRuningList_.Count; i++)
            {
                if (MisRuningList_[i].Mis.Id == mission.Id)
                {
                    MisRuningList_[i].Complate = true;
                }
            }

            MissionCooling cooling = new MissionCooling();
            cooling.MissionId = mission.Id;
            // The mission stays out of AddMission's picks until DestributeMission finds that the
            // current second has reached NextTime.
            cooling.NextTime = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond + mission.CoolingTime;
            missionCoolingList.Add(cooling);
            saveNeed = true;
        }

        MainController.Instance.MyPlayer.ResetMissionRecordData();
        // The completion coroutine starts only after the progress animation calls back. It runs on
        // MissionPanel because MissionSys is not a MonoBehaviour.
        MissionPanel.Instance.PlayAddProgressAnimation(addProgressSlots, addProgressAmounts, () =>
        {
            if (complateMission.Count > 0)
            {
                MissionPanel.Instance.StartCoroutine(PlayMissionComplate(complateMission, complateAddCoin));
            }
        }
        );

        ArchiveManager.Instance.SaveArchive();

        // Returns true if any slot gained progress or any mission completed. The archive is saved
        // in either case.
        return saveNeed;
    }

    IEnumerator PlayMissionComplate(List<int> complateMission, int complateAddCoin)
    {
        for (int m = 0; m < complateMission.Count; m++)
        {
            MissionPanel.Instance.PlayCompleteMissionAnimation(complateMission[m]);
        }

        // The one-second wait lets the completion animations play before the slots are refilled.
        yield return new WaitForSeconds(1f);

        // AddMission fills the -1 slots and the flagged running entries left by CompleteMission,
        // then the panel redraws with the new missions.
        AddMission();
        MissionPanel.Instance.UpdataMission();
        MissionPanel.Instance.PlayAddCoinTextAnimation(complateAddCoin);

        yield return 0;
    }

    /// <summary>
    /// 獲取正進行的任務
    /// </summary>
    public List<MissionPushDefine> GetMissions()
    {
        // Missions are loaded on first use. The live list is returned itself, so callers see later
        // replacements.
        if (MisRuningList_.Count == 0)
        {
            DestributeMission();
        }

        return MisRuningList_;
    }

    /// <summary>
    /// 跟據ID獲取進度
    /// </summary>
    public int GetProgress(int id)
    {
        // Returns the progress of the first slot that holds the id. It returns 0 when no slot
        // does, which looks the same as zero progress.
        List<MissionProgress> missionProgressList = SaveDB_.MissionProgressList;
        for (int i = 0; i < missionProgressList.Count; i++ )
        {
            if (missionProgressList[i].MissionId == id)
            {
                return missionProgressList[i].Progress;
            }
        }
        return 0;
    }

    /// <summary>
    /// 任務更新
    /// </summary>
    public IEnumerator ChangeMission(int index)
    {
        // Replaces the running mission at index without paying a reward. The index must be valid
        // for MisRuningList_, or the lookup after the wait throws.
        MissionPanel.Instance.PlayCompleteMissionAnimation(index);

        yield return new WaitForSeconds(1f);

        MissionInfoExDefine mission = MisRuningList_[index].Mis;
        List<MissionProgress> missionProgressList = SaveDB_.MissionProgressList;
        List<MissionCooling> missionCoolingList = SaveDB_.MissionCoolingList;
        // The first slot holding this mission is cleared to -1, so AddMission can fill it.
        for (int i = 0; i < missionProgressList.Count; i++)
        {
            if (missionProgressList[i].MissionId == mission.Id)
            {
                missionProgressList[i].MissionId = -1;
                missionProgressList[i].Progress = 0;
                break;
            }
        }

        // Removing this mission's cooldown lets it be picked again later. Unlike CompleteMission,
        // no new cooldown is added.
        for (int i = 0; i < missionCoolingList.Count; i++)
        {
            if (missionCoolingList[i].MissionId == mission.Id)
            {
                missionCoolingList.Remove(missionCoolingList[i]);
                break;
            }
        }

        // The entry is flagged after its slot is cleared, so AddMission can put a new mission at
        // this index.
        MisRuningList_[index].Complate = true;

        ArchiveManager.Instance.SaveArchive();

        AddMission();
        MissionPanel.Instance.UpdataMission();
        yield return 0;
    }

    /// <summary>
    /// Each pass swaps Count random pairs in place. Random.Range with int bounds excludes the upper
    /// bound, so both indexes stay within [0, Count).
    /// </summary>
    private void SortMis(int depth = 1)
    {
        for (int r = 0; r < depth; r++)
        {
            for (int i = 0; i < MisSortList_.Count; i++)
            {
                int first = Random.Range(0, MisSortList_.Count);
                MissionInfoExDefine temp = MisSortList_[first];
                int second = Random.Range(0, MisSortList_.Count);
                MisSortList_[first] = MisSortList_[second];
                MisSortList_[second] = temp;
            }
        }
    }

    /// <summary>
    /// Picks the run counter that matches the mission type and adds it to the saved progress. A
    /// type with no case adds 0.
    /// </summary>
    private int AddProgress(MissionProgress misPro, MissionTypeEx type, CompleteMissionData count)
    {
        int add = 0;
        switch (type)
        {
            case MissionTypeEx.Ex_Distance:
                add += count.Distance;
                break;
            case MissionTypeEx.Ex_CoinMission:
                add += count.Coin;
                break;
            case MissionTypeEx.Ex_DestroyObstacle:
                add += count.DestroyObstacle;
                break;
            case MissionTypeEx.Ex_KeepShieldEnable:
                // The cast truncates, so 12.9 seconds of shield counts as 12.
                add += (int)count.KeepShieldEnable;
                break;
            case MissionTypeEx.Ex_PlayAds:
                add += count.PlayAds;
                break;
            case MissionTypeEx.Ex_DestroyEvilObstacle:
                add += count.DestroyEvilObstacle;
                break;
            case MissionTypeEx.Ex_DestroyIrrlicht:
                add += count.DestroyIrrlicht;
                break;
            case MissionTypeEx.Ex_DestroyGhost:
                add += count.DestroyGhost;
                break;
            case MissionTypeEx.Ex_GainEveryRune:
                add += count.GainEveryRune;
                break;
            case MissionTypeEx.Ex_GainSuckCoinRune:
                add += count.GainSuckCoinRune;
                break;
            case MissionTypeEx.Ex_GainBlastRune:
                add += count.GainBlastRune;
                break;
            case MissionTypeEx.Ex_GainAddCoinRune:
                add += count.GainAddCoinRune;
                break;
            case MissionTypeEx.Ex_GainShortSprintRune:
                add += count.GainShortSprintRune;
                break;
            case MissionTypeEx.Ex_TriggerEveryRunes:
                add += count.TriggerEveryRunes;
                break;
            case MissionTypeEx.Ex_TriggerDarkPath:
                add += count.TriggerDarkPath;
                break;
            case MissionTypeEx.Ex_TriggerWellPath:
                add += count.TriggerWellPath;
                break;
            case MissionTypeEx.Ex_TriggerWealthDoor:
                add += count.TriggerWealthDoor;
                break;
            case MissionTypeEx.Ex_TriggerWaterFairy:
                add += count.TriggerWaterFairy;
                break;
            case MissionTypeEx.Ex_TriggerMerman:
                add += count.TriggerMerman;
                break;
            case MissionTypeEx.Ex_TriggerMessenger:
                add += count.TriggerMessenger;
                break;
            case MissionTypeEx.Ex_TriggerLongSprint:
                add += count.TriggerLongSprint;
                break;
            case MissionTypeEx.Ex_TriggerCoinGain:
                add += count.TriggerCoinGain;
                break;
            case MissionTypeEx.Ex_TriggerBigCoinRate:
                add += count.TriggerBigCoinRate;
                break;
            case MissionTypeEx.Ex_CollideWaterFairy:
                add += count.CollideWaterFairy;
                break;
            case MissionTypeEx.Ex_WealthDoorAndCoin:
                add += count.WealthDoorAndCoin;
                break;
            case MissionTypeEx.Ex_SuckCoinAndCoin:
                add += count.SuckCoinAndCoin;
                break;
            case MissionTypeEx.Ex_RewardCoin:
                add += count.RewardCoin;
                break;
            case MissionTypeEx.Ex_DarkPath_Distance:
                add += (int)count.DarkPath_Distance;
                break;
            case MissionTypeEx.Ex_Merman_Distance:
                add += (int)count.Merman_Distance;
                break;
            case MissionTypeEx.Ex_Messenger_Distance:
                add += (int)count.Messenger_Distance;
                break;
        }

        // This changes the saved MissionProgress record itself, so the new total is written by the
        // next SaveArchive.
        misPro.Progress += add;
        return add;
    }

    /// <summary>
    /// 任務是否在冷卻中
    /// </summary>
    private bool MissionIsCooling(int id)
    {
        // Any entry for the id counts, even one whose NextTime has already passed. Expired entries
        // are only purged by DestributeMission.
        List<MissionCooling> missionCoolingList = SaveDB_.MissionCoolingList;
        for (int i = 0; i < missionCoolingList.Count; i++)
        {
            if (missionCoolingList[i].MissionId == id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true when any saved slot currently holds the mission. AddMission uses this to avoid
    /// filling two slots with the same mission.
    /// </summary>
    private bool MissionIsPull(int id)
    {
        List<MissionProgress> missionProgressList = SaveDB_.MissionProgressList;
        for (int i = 0; i < missionProgressList.Count; i++)
        {
            if (missionProgressList[i].MissionId == id)
            {
                return true;
            }
        }
        return false;

    }
}
