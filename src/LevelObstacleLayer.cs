/*
 * Plays a fixed-length level. Once the base layer has loaded the scene's weight tables, a
 * coroutine expands them into one flat sequence of group numbers. Each spawn then takes the entry
 * at the current passed-group count instead of drawing a new index. Changes to the passed count
 * drive the progress percentage, gap-width updates and the end of the level, which waits for the
 * screen to clear before completing. A static total of the energy of the spawned groups is kept
 * alongside.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;
using System.Collections.Generic;

public class LevelObstacleLayer : ObstacleLayer
{
    /// <summary>
    /// Flat spawn sequence: entry n is the group number placed when PassedGroupCount equals n. It
    /// stays empty until InitGenGroupIndex finishes, so SpawnElement places nothing before then.
    /// </summary>
    private List<int> GenGroupIndexList_ = new List<int>();

    //所有金币总值
    public static int AllSpawnEnergy { get; private set; }

    public override void Enable()
    {
        base.Enable();
        // base.Enable runs first because it starts the weight-table load that resets
        // LoadComplete_, and the coroutine below waits on that flag.
        StartCoroutine(InitGenGroupIndex());                       
    }

    private IEnumerator InitGenGroupIndex()
    {
        while (!LoadComplete_)
        {
            yield return null;
        }

        GenGroupIndexList_.Clear();
        var key = -1;
        AllSpawnEnergy = 0;
        // Each key is a cumulative passed-group count, so key - lastKey is how many entries that
        // stretch adds. With keys 10 and 25, the first stretch adds 10 entries and the second adds
        // 15, for 25 in total.
        var lastKey = 0;
        for (var i = 0; i < GenGroupKeyList_.Count; i++)
        {
            key = GenGroupKeyList_[i];
            var weightValues = GenGroupWeightValues_[key];
            var weightKeys = GenGroupWeightKeys_[key];
            // Picks one candidate range of group numbers for this stretch by weight, from the
            // tables stored under this key.
            var currRange = Utility.RandomObjectByWeight(weightKeys, weightValues, weightValues[weightValues.Count - 1]) as List<int>;
            var isInOrder = GlobalConfig.GetProtoRangeIsInOrder(currRange);
            // An ordered range is appended whole and in its own order, so its length should match
            // the stretch length. A mismatch is only logged, and the range is still appended as it
            // is.
            if (isInOrder)
            {
                var count = key - lastKey;
                if (count != currRange.Count)
                {
                    Debugger.LogError($"SceneInfo.xlsx 配置错误!!! 第<color=red>{GameModeManager.CurrScene.SceneNo}</color>关  字段AlreadyPassedGroup<color=red>{key}</color>");
                }
                for (var j = 0; j < currRange.Count; j++)
                {
                    GenGroupIndexList_.Add(currRange[j]);
                }
            }
            else
            {
                // An unordered range fills the stretch with independent uniform picks from the
                // range, so the same group number can repeat.
                var count = key - lastKey;
                for (var j = 0; j < count; j++)
                {
                    GenGroupIndexList_.Add(currRange[UnityEngine.Random.Range(0, currRange.Count)]);
                }
            }
            lastKey = key;
        }
        // AllSpawnEnergy is added to in SpawnElement as each group spawns, so this log shows zero.
        Debugger.Log("总金币数量：" + AllSpawnEnergy);
    }

    //已经通过几组
    protected override void OnPassedGroupCountChanged(int value)
    {
        // Progress is only pushed once the ready phase has ended in Level mode. For example, 30
        // passed groups of a 120-entry sequence gives 25.
        if (MainController.GameReadyState == EGameReadyState.End && GameModeManager.GameModeType == GameDef.EGameModeType.Level)
        {
            // Progress is computed against the level's prebuilt group sequence.
            MainController.Instance.UpdatePercent((int)((value / (float)GenGroupIndexList_.Count) * 100));
        }
        // Configured keys may also set a new gap width. A value of zero or less from config keeps
        // the current width.
        if (GenGroupKeyList_.Contains(value))
        {
            var gapWidth = GlobalConfig.GetProtoGapWidthByPassedGroup(value);
            if (gapWidth > 0)
            {
                GapWidth_ = gapWidth;
            }
            // Reaching the end of the sequence marks the groups as used up. From then on, each
            // change draws on CountDown_.
            if (value > GenGroupIndexList_.Count - 1)
            {
                IsGroupUseOut_ = true;
            }
        }
        if (IsGroupUseOut_)
        {
            // When the countdown is spent, spawning is switched off and completion waits until
            // every active group has left. Otherwise this change uses up one step of the
            // countdown.
            if (CountDown_ <= 0)
            {
                CanSpawn_ = false;
                WaitForAllGroupPassed(() =>
                {
                    MainController.Instance.CompleteLevel();
                });
            }
            else
            {
                CountDown_--;
            }
        }
    }

    public override void SpawnElement()
    {
        // Past the end of the sequence, or before it is built (Count - 1 is then -1), nothing is
        // spawned.
        if (PassedGroupCount > GenGroupIndexList_.Count - 1)
        {
            return;
        }
        var index = GenGroupIndexList_[PassedGroupCount];
        var loaded = false;
        // The first use of a group number loads its prefab from Resources/Group/Group{n}. The
        // instance is renamed so that later name checks match, and its GroupInfo, colliders and
        // children are registered.
        if (!AllElementsDic_.ContainsKey(index))
        {
            var resPath = $"Group/Group{index}";
            var replaceName = $"Group{index}";
            var obj = Resources.Load(resPath);
            if (obj == null)
            {
                Debugger.LogError("不存在该组Group" + index);
                return;
            }
            obj = Object.Instantiate(obj as GameObject);
            var group = (obj as GameObject).transform;
            group.name = replaceName;
            group.SetParent(transform, false);
            var childrenList = new List<Transform>();
            childrenList.Add(group);
            AllElementsDic_.Add(index, childrenList);
            var groupInfo = group.GetComponent<GroupInfo>();
            GroupInfoDic_.Add(group, groupInfo);
            CacheColliderAndDisable(group, groupInfo.IsDynamic);

            groupInfo.OnPassed = RemoveDynamicGroup;
            var children = new List<GameObject>();
            var coinPosDic = new Dictionary<GameObject, Vector2>();
            //缓存位置
            for (var i = 0; i < group.childCount; i++)
            {
                var child = group.GetChild(i);
                children.Add(child.gameObject);
                if (child.CompareTag("Coin"))
                {
                    coinPosDic.Add(child.gameObject, child.localPosition);
                }
            }
            GroupChildrenCache_.Add(group, children);
        }
        var currList = AllElementsDic_[index];
        Transform currGroup = null;
        // If this is the same number as the previous spawn, a single instance is cloned by a
        // coroutine. With two or more instances, the last slot must hold one that is not still on
        // screen, so an active last instance is swapped with the first.
        if (index == LastGenIndex_)
        {
            if (currList.Count < 2)
            {
                loaded = true;
                // The clone coroutine advances PassedGroupCount and LastGenIndex_ itself, so this
                // returns early to avoid counting the group twice. The clone's energy counts too.
                AllSpawnEnergy += GroupInfoDic_[currList[0]].Energy;
                LoadingTask_ = new Task(GenAnotherTheSameGroup(currList, index), true);
                return;
            }
            if (currList[currList.Count - 1].gameObject.activeInHierarchy)
            {
                var last = currList[currList.Count - 1];
                currList[currList.Count - 1] = currList[0];
                currList[0] = last;
            }
        }
        if (!loaded)
        {
            currGroup = currList[currList.Count - 1];
            for (var i = 0; i < ActiveElements.Count; i++)
            {
                // A non-dynamic group of the same name that is still active blocks this spawn; the
                // frame loop tries again on a later frame.
                if (ActiveElements[i].name == currGroup.name && !GroupInfoDic_[ActiveElements[i]].IsDynamic)
                {
                    return;
                }
            }
            currGroup.gameObject.SetActive(true);
            InactiveElements.Remove(currGroup);
            ActiveElements.Add(currGroup);
            // Every spawned group's energy counts toward the level's total.
            AllSpawnEnergy += GroupInfoDic_[currGroup].Energy;
        }
        ChangeToDungeonGroup(currGroup);
        ResetCoinPos(currGroup);
        // Raising PassedGroupCount fires OnPassedGroupCountChanged, so the progress and ending
        // checks run right after this group is placed.
        PassedGroupCount += 1;
        LastGenIndex_ = index;
    }
}
