/*
 * Drives the endless obstacle run. Passed-group counts walk through the configured key list,
 * picking only keys whose group type is Infinite and updating the gap width. Rune events can
 * redirect the run to specific scene ids. A redirect saves the current range, config group, passed
 * count and gap, then plays its scene and any queued ids. On the key after the queue empties, it
 * restores the saved state and ends the rune effects. Entering the coin dungeon is a redirect with
 * a fixed id pair plus an exit transition, and counted group changes separately trigger background
 * swaps.
 */
using UnityEngine;
using System.Collections.Generic;
public class InfiniteObstacleLayer : ObstacleLayer
{
    /// <summary>
    /// Scene ids still to play in the active redirect; the head is played next, and in loop mode
    /// the ids cycle instead of being consumed.
    /// </summary>
    private List<int> RuneGroupIdList = new List<int>();
    /// <summary>
    /// These Last values are saved when a redirect starts, restored by CheckUseWhichOver when it
    /// ends, and zeroed by that restore and by ResetGroup.
    /// </summary>
    private int LastPassedGroupCount_;
    private int LastUseWhichRangeInConfig_;
    private int LastCurrentConfigGroup_;
    private float LastGapWidth;
    /// <summary>
    /// When true, CheckUseWhichOver rotates RuneGroupIdList instead of draining it, so the redirect
    /// does not end by itself; GroupLoopByOver clears it.
    /// </summary>
    private bool GroupIsLoop_;

    /// <summary>
    /// Passed-group count, read from config, at which the run restarts from the first key; zero
    /// means it has not been read yet.
    /// </summary>
    private int ResetGroupOverIndex_;

    /// <summary>
    /// True while a redirect is active; it decides whether SetUseWhichIndex saves the current state
    /// or only overwrites it.
    /// </summary>
    private bool IsCtrl_;
    /// <summary>
    /// Set when the coin dungeon redirect begins, so the end of that redirect plays the dungeon
    /// exit transition.
    /// </summary>
    private bool IsAbsorbCoin_;

    /// <summary>
    /// Background ids still available for ChangeBackground; it is filled with each of 1 to 4 twice
    /// and loses one id per swap.
    /// </summary>
    private List<int> BackBgWeightList = new List<int>();

    public InfiniteObstacleLayer() {
        for (int i = 0; i < 8; i++)
        {
            // For i = 0..7, i / 2 + 1 gives 1,1,2,2,3,3,4,4.
            BackBgWeightList.Add(i / 2 + 1);
        }
        EventDispatcher.RegEventListener<List<int>, bool>(GameEvent.RuneSystem.OnGroupIDChanged, SetUseWhichIndex);
        EventDispatcher.RegEventListener(GameEvent.RuneSystem.OnRuneGroupCombineEnd, GroupLoopByOver);
        EventDispatcher.RegEventListener(GameEvent.LevelSystem.EnterCoinDungeon, EnterCoinDungeon);
    }

    /// <summary>
    /// Number of counted group changes between background swaps.
    /// </summary>
    public static int ChangeMapNeedGroupCount_ = 22;
    /// <summary>
    /// Scene ids for the coin dungeon: the first is entered at once and the second is queued behind
    /// it.
    /// </summary>
    private static int[] EnterCoinDungeon_ = { 174, 175 };

    public override void Reset()
    {
        // Each of the three listeners is removed and then added back; after that, the redirect,
        // queue and coin dungeon state are cleared before the base reset.
        EventDispatcher.UnRegEventListener<List<int>, bool>(GameEvent.RuneSystem.OnGroupIDChanged, SetUseWhichIndex);
        EventDispatcher.UnRegEventListener(GameEvent.RuneSystem.OnRuneGroupCombineEnd, GroupLoopByOver);
        EventDispatcher.UnRegEventListener(GameEvent.LevelSystem.EnterCoinDungeon, EnterCoinDungeon);
        EventDispatcher.RegEventListener<List<int>, bool>(GameEvent.RuneSystem.OnGroupIDChanged, SetUseWhichIndex);
        EventDispatcher.RegEventListener(GameEvent.RuneSystem.OnRuneGroupCombineEnd, GroupLoopByOver);
        EventDispatcher.RegEventListener(GameEvent.LevelSystem.EnterCoinDungeon, EnterCoinDungeon);
        LastPassedGroupCount_ = 0;
        LastUseWhichRangeInConfig_ = 0;
        LastCurrentConfigGroup_ = 0;
        CurrentSkipGroupCount_ = 0;
        GroupIsLoop_ = false;
        // Scenes queued by a redirect, its gap and the coin dungeon's exit do not outlive the run.
        if (IsCtrl_)
            GapWidth_ = LastGapWidth;
        IsCtrl_ = false;
        RuneGroupIdList.Clear();
        IsAbsorbCoin_ = false;
        base.Reset();
    }

    /// <summary>
    /// Swaps each slot with a randomly chosen slot, which may be itself, reordering the list in
    /// place before the random pick in OnPassedGroupCountChanged.
    /// </summary>
    private void SortBgList()
    {
        int rand;
        for (int i = 0; i < BackBgWeightList.Count; i++)
        {
            rand = UnityEngine.Random.Range(0, BackBgWeightList.Count);
            int tmp = BackBgWeightList[i];
            BackBgWeightList[i] = BackBgWeightList[rand];
            BackBgWeightList[rand] = tmp;
        }
    }

    /// <summary>
    /// Fires a sonic blast and stops item and obstacle spawning. Once the UI entry transition calls
    /// back, it redirects to the coin dungeon scene pair and restarts spawning.
    /// </summary>
    private void EnterCoinDungeon()
    {
        GameModeManager.CurrScene.UseItem(GameDef.EItemType.SonicBlast);
        GameModeManager.CurrScene.StopSpawnItem();
        GameModeManager.CurrScene.StopSpawnObstacle();
        EnableSpawning(false);
        UIController.Instance.EnterDungeon(() =>
        {
            SetUseWhichIndex(new List<int>(EnterCoinDungeon_), false);
            EnableSpawning(true);
            GameModeManager.CurrScene.EnterDungeon();
            GameModeManager.CurrScene.StartSpawnObstacle();
            // Marks this redirect as the coin dungeon, so its end in CheckUseWhichOver runs the
            // exit sequence.
            IsAbsorbCoin_ = true;
        });
    }

    /// <summary>
    /// Starts or changes a redirect from an event list. The first id plays now and the rest are
    /// queued; with isLoop, the first id is also appended so the cycle returns to it. For example,
    /// [5, 6, 7] with isLoop plays 5 and leaves the queue as [6, 7, 5].
    /// </summary>
    private void SetUseWhichIndex(List<int> runeGroupList, bool isLoop)
    {
        // The list must hold at least one id, because index 0 is read unconditionally.
        int newGroupId = runeGroupList[0];
        for (int i = 1; i < runeGroupList.Count; i++)
        {
            RuneGroupIdList.Add(runeGroupList[i]);
        }
        if (isLoop)
            RuneGroupIdList.Add(newGroupId);

        GameDef.SceneDefine def = GlobalConfig.GetProtoScene(newGroupId);
        // The remaining ids are queued even when the first has no scene definition; in that case
        // nothing else changes.
        if (def == null)
        {
            return;
        }
        GameModeManager.CurrScene.StopSpawnItem();
        // Only a redirect that starts from normal play saves the range, config group, passed count
        // and gap, so a redirect made during another still returns to the original run.
        if (!IsCtrl_)
        {
            GroupIsLoop_ = isLoop;
            def = GlobalConfig.GetProtoScene(newGroupId);
            LastUseWhichRangeInConfig_ = UseWhichRangeInConfig_;
            UseWhichRangeInConfig_ = def.AlreadyPassedGroup;

            LastCurrentConfigGroup_ = CurrentConfigGroup_;

            LastPassedGroupCount_ = GetPassedGroupCount();
            LastGapWidth = GapWidth_;
            GapWidth_ = def.GapWidth;
            // Jumps the passed-group counter to the scene's AlreadyPassedGroup, the same value now
            // used as the range.
            SetPassedGroupCount(def.AlreadyPassedGroup);
            IsCtrl_ = true;

        }
        else
        {
            GroupIsLoop_ = isLoop;
            def = GlobalConfig.GetProtoScene(newGroupId);
            GapWidth_ = def.GapWidth;
            UseWhichRangeInConfig_ = def.AlreadyPassedGroup;
            SetPassedGroupCount(def.AlreadyPassedGroup);
        }
        // The temporary speed is applied only for scenes whose OriginSpeed is positive; otherwise
        // the current speed stays.
        if (def.OriginSpeed > 0)
        {
            GameModeManager.CurrScene.SetTempMoveSpeed(def, true);
        }
    }

    /// <summary>
    /// Same steps as the list overload for a single id, with nothing queued and the temporary speed
    /// set with false.
    /// </summary>
    private void SetUseWhichIndex(int id, bool isLoop)
    {
        GameDef.SceneDefine def = GlobalConfig.GetProtoScene(id);
        if (def == null)
        {
            return;
        }
        GameModeManager.CurrScene.StopSpawnItem();
        if (!IsCtrl_)
        {
            GroupIsLoop_ = isLoop;
            def = GlobalConfig.GetProtoScene(id);
            LastUseWhichRangeInConfig_ = UseWhichRangeInConfig_;
            UseWhichRangeInConfig_ = def.AlreadyPassedGroup;

            LastCurrentConfigGroup_ = CurrentConfigGroup_;

            LastPassedGroupCount_ = GetPassedGroupCount();
            LastGapWidth = GapWidth_;
            GapWidth_ = def.GapWidth;
            SetPassedGroupCount(def.AlreadyPassedGroup);
            IsCtrl_ = true;
        }
        else
        {
            GroupIsLoop_ = isLoop;
            def = GlobalConfig.GetProtoScene(id);
            GapWidth_ = def.GapWidth;
            UseWhichRangeInConfig_ = def.AlreadyPassedGroup;
            SetPassedGroupCount(def.AlreadyPassedGroup);
        }
        if (def.OriginSpeed > 0)
        {
            GameModeManager.CurrScene.SetTempMoveSpeed(def, false);
        }
    }

    /// <summary>
    /// Plays the next id of an active redirect without touching the saved state; it expects id to
    /// have a scene definition.
    /// </summary>
    private void LoopWhichIndex(int id, bool isLoop)
    {
        GroupIsLoop_ = isLoop;
        GameDef.SceneDefine def = GlobalConfig.GetProtoScene(id);
        UseWhichRangeInConfig_ = def.AlreadyPassedGroup;
        GapWidth_ = def.GapWidth;
        SetPassedGroupCount(def.AlreadyPassedGroup);
        if (def.OriginSpeed > 0)
        {
            GameModeManager.CurrScene.SetTempMoveSpeed(def, false);
        }
    }

    /// <summary>
    /// Ends looping and empties the queue, so the next key reached during a redirect takes the
    /// restore branch of CheckUseWhichOver.
    /// </summary>
    private void GroupLoopByOver()
    {
        GroupIsLoop_ = false;
        RuneGroupIdList.Clear();
    }

    /// <summary>
    /// Called on each config key. It returns false when no redirect is active, letting normal
    /// progression run; otherwise it advances or ends the redirect and returns true so the caller
    /// skips the rest.
    /// </summary>
    private bool CheckUseWhichOver()
    {
        if (IsCtrl_)
        {
            if (GroupIsLoop_)
            {
                // Rotates the head to the tail and plays the new head: [6, 7, 5] becomes [7, 5, 6]
                // and scene 7 plays.
                int tmp = RuneGroupIdList[0];
                RuneGroupIdList.RemoveAt(0);
                RuneGroupIdList.Add(tmp);
                LoopWhichIndex(RuneGroupIdList[0], GroupIsLoop_);
                return true;
            }
            else if (RuneGroupIdList.Count > 0)
            {
                // Without looping, the head is removed and played, so each queued id plays once.
                int tmp = RuneGroupIdList[0];
                RuneGroupIdList.RemoveAt(0);
                LoopWhichIndex(tmp, false);
                return true;
            }
            else
            {
                // With the queue empty, the values saved when the redirect started are put back,
                // then cleared, and control mode is left.
                GapWidth_ = LastGapWidth;

                CurrentConfigGroup_ = LastCurrentConfigGroup_;


                SetPassedGroupCount(LastPassedGroupCount_);

                UseWhichRangeInConfig_ = LastUseWhichRangeInConfig_;
                LastUseWhichRangeInConfig_ = 0;

                LastPassedGroupCount_ = 0;
                LastCurrentConfigGroup_ = 0;
                LastGapWidth = 0f;
                IsCtrl_ = false;

                // The avatar goes back to Default only when the rune group set a skin other than
                // the three names listed.
                if (RuneManager.Instance.CurRuneGroup != null && !string.IsNullOrEmpty(RuneManager.Instance.CurRuneGroup.Skin)
                    && RuneManager.Instance.CurRuneGroup.Skin != "Default" && RuneManager.Instance.CurRuneGroup.Skin != "Mermaid"
                    && RuneManager.Instance.CurRuneGroup.Skin != "Phoenix")
                {
                    MainController.Instance.MyPlayer.ChangeAvatar("Default", true, true);
                }
                if (RuneManager.Instance.CurRuneGroup != null && RuneManager.Instance.CurRuneGroup.AbsorbCoin)
                {
                    MainController.Instance.MyPlayer.SetAdsorbCoinCollider(false);
                }
                RuneManager.Instance.Reset();
                EventDispatcher.TriggerEvent(GameEvent.ViewEvent.OnEndRuneGroupView);
                // The coin dungeon needs the exit transition; spawning stays off until the UI
                // callback restarts it.
                if (IsAbsorbCoin_)
                {
                    GameModeManager.CurrScene.UseItem(GameDef.EItemType.SonicBlast);
                    GameModeManager.CurrScene.StopSpawnItem();
                    GameModeManager.CurrScene.StopSpawnObstacle();
                    EnableSpawning(false);
                    UIController.Instance.ExitDungeon(() =>
                    {
                        GameModeManager.CurrScene.ExitDungeon();
                        GameModeManager.CurrScene.StartSpawnItem();
                        GameModeManager.CurrScene.StartSpawnObstacle();
                        GameModeManager.CurrScene.ResetMoveSpeed();
                        GameModeManager.IsJoinCoinDungeon = false;
                        EnableSpawning(true);
                    });
                    IsAbsorbCoin_ = false;
                }
                else
                {
                    GameModeManager.CurrScene.StartSpawnItem();
                    GameModeManager.CurrScene.ResetMoveSpeed();
                }
                return true;
            }
        }
        return false;
    }

    private int CurrentSkipGroupCount_ = 0;
    /// <summary>
    /// Restarts the run at the first config key, uses the gap width of scene 151 and drops any
    /// redirect state; GenGroupKeyList_ must not be empty.
    /// </summary>
    private void ResetGroup()
    {
        CurrentConfigGroup_ = 0;
        GameDef.SceneDefine def = GlobalConfig.GetProtoScene(151);
        GapWidth_ = def.GapWidth;
        UseWhichRangeInConfig_ = GenGroupKeyList_[CurrentConfigGroup_];
        SetPassedGroupCount(UseWhichRangeInConfig_);
        LastPassedGroupCount_ = 0;
        LastUseWhichRangeInConfig_ = 0;
        LastCurrentConfigGroup_ = 0;
        LastGapWidth = 0f;
        GroupIsLoop_ = false;
        IsCtrl_ = false;
    }    

    protected override void OnPassedGroupCountChanged(int value)
    {
        // The restart threshold is read from config on the first call only, and that call never
        // triggers ResetGroup; a restart is also held back while a redirect is active.
        if (ResetGroupOverIndex_ == 0)
            ResetGroupOverIndex_ = GlobalConfig.GetInfiniteLastIndex();
        else if (value >= ResetGroupOverIndex_ && !IsCtrl_)
            ResetGroup();

        if (GenGroupKeyList_.Contains(value))
        {
            // During a redirect, a key only advances the redirect; the early return also skips the
            // background counter below.
            if (CheckUseWhichOver())
            {
                return;
            }
            // A non-positive width from config leaves the current gap in place.
            float width = GlobalConfig.GetProtoGapWidthByPassedGroup(value);
            if (width > 0f)
                GapWidth_ = width;
            CurrentConfigGroup_++;
            
            if (value < UseWhichRangeInConfig_)
            {
                Debug.LogError("config error : " + value + " < " + UseWhichRangeInConfig_);
            }
            // Searches from the incremented index for the next key whose group type is Infinite;
            // if none is found, the index stays incremented and the range is unchanged.
            if (CurrentConfigGroup_ < GenGroupKeyList_.Count)
            {
                for (int i = CurrentConfigGroup_; i < GenGroupKeyList_.Count; i++)
                {
                    if (GlobalConfig.GetProtoTypeFormGroupConfig(GenGroupKeyList_[i]) == GameDef.EGameModeType.Infinite)
                    {
                        CurrentConfigGroup_ = i;
                        UseWhichRangeInConfig_ = GenGroupKeyList_[CurrentConfigGroup_];
                        break;
                    }
                }
            }
        }

        // Group changes count toward a background swap only while the hole background is not
        // moving.
        if (!GameModeManager.CurrScene.BackgroundMoving.GetHoleMoving())
        {
            CurrentSkipGroupCount_++;
        }
        if (CurrentSkipGroupCount_ >= ChangeMapNeedGroupCount_)
        {
            // Refills once two or fewer ids remain; starting from eight, that is after six swaps.
            if (BackBgWeightList.Count <= 2)
            {
                BackBgWeightList.Clear();
                for (int i = 0; i < 8; i++)
                {
                    BackBgWeightList.Add(i / 2 + 1);
                }
            }
            
            SortBgList();
            int rand = UnityEngine.Random.Range(0, BackBgWeightList.Count);
            GameModeManager.CurrScene.ChangeBackground(BackBgWeightList[rand]);
            // The chosen id is removed so it is not offered again until the next refill.
            BackBgWeightList.RemoveAt(rand);
            CurrentSkipGroupCount_ = 0;
        }
        
    }
}
