/*
 * Base for the scrolling obstacle layers. Groups of obstacles and coins built from prefabs scroll
 * left each frame, switch their colliders on once they cross a fixed x, and are removed after
 * leaving the left edge. A new group is spawned whenever the space behind the last one exceeds the
 * gap width. The choice of group comes from weight tables loaded per scene: a weighted draw picks
 * a range of group numbers, which is then played in order or at random. Per-group caches of
 * children, colliders, coin positions and GroupInfo are keyed by the group's Transform. Each spawn
 * raises PassedGroupCount, whose setter hands the count to the subclass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public abstract class ObstacleLayer : MovingLayer
{
    //子类需要重写EnableCollider方法，当障碍物移动到疏松点后需要禁用，如果立马设置false其他组的障碍物在没有离开触发器之前将会被设置为false
    protected const float EnableColliderPos_ = -1.0f;

    //因为下面必通过会重新Load组信息，所以有一定的延时性，该延时性通过一个例程来控制，配置的阶段总个数和下标索引
    protected int UseWhichRangeInConfig_;
    /// <summary>
    /// Position in GenGroupKeyList_ of the key held in UseWhichRangeInConfig_; subclasses advance
    /// the two together.
    /// </summary>
    protected int CurrentConfigGroup_;

    //前20组循环刷组记录：索引 = 组编号    值 = 组Transform
    protected Dictionary<int, List<Transform>> AllElementsDic_;

    //所有组范围的权值表 Key 组范围  每个组范围按照权值设置出现几率  
    protected Dictionary<int, List<object>> GenGroupWeightKeys_;
    /// <summary>
    /// Weight values parallel to GenGroupWeightKeys_ and keyed the same way. The last value of each
    /// list is also passed to the weighted pick.
    /// </summary>
    protected Dictionary<int, List<int>> GenGroupWeightValues_;

    //所有组范围的索引
    protected List<int> GenGroupKeyList_ = new List<int>();

    //当前通过组的子组件缓存
    //索引 = 运动中的组的Transform             值 = group组的子物体
    protected Dictionary<Transform, List<GameObject>> GroupChildrenCache_ = new Dictionary<Transform, List<GameObject>>();
    //索引 = 运动中的组的Transform             值 = group组的子物体
    protected Dictionary<Transform, GroupInfo> GroupInfoDic_ = new Dictionary<Transform, GroupInfo>();
    /// <summary>
    /// Every Collider2D under a group, so colliders can be switched later without searching the
    /// hierarchy again.
    /// </summary>
    private Dictionary<Transform, List<Collider2D>> ColliderDic_ = new Dictionary<Transform, List<Collider2D>>();

    /// <summary>
    /// Groups whose coins must go back to their cached spots on the next spawn; this list is filled
    /// by AddDisorganizedGroup.
    /// </summary>
    private List<Transform> ResetCoinList_ = new List<Transform>();
    /// <summary>
    /// Coin local positions captured when each group was prepared, stored per group and then per
    /// coin object.
    /// </summary>
    private Dictionary<Transform, Dictionary<GameObject, Vector2>> CoinPosCacheDic_ = new Dictionary<Transform, Dictionary<GameObject, Vector2>>();

    /// <summary>
    /// Objects reported through CollidedObstacles; they are all reactivated and cleared on the next
    /// EnableChild.
    /// </summary>
    private List<GameObject> CollidedObs_ = new List<GameObject>();
    //加载下个例程
    protected Task LoadingTask_;
    //当通过组数达到配置组范围最大值后，生成几个随机用于清空障碍进入下个阶段
    protected int CountDown_;
    //组数分布完毕
    protected bool IsGroupUseOut_;
    //实时通报更新组间距
    protected float GapWidth_;
    //控制碰撞器启用  进入级别界面时将直接执行 OnPassedGroupChange 如果 CurrentEnableGroup 放在函数外 则级别界面不会改变
    protected Transform PreGroup_;

    protected bool ShouldShow_;

    /// <summary>
    /// True while the current range is being played entry by entry. SpawnElement only draws a new
    /// range when this is false.
    /// </summary>
    private bool IsInOrder_;
    private int CurrOrderIndex_;
    /// <summary>
    /// Set by WaitForAllGroupPassed so that the frame loop may also remove the last remaining
    /// group.
    /// </summary>
    private bool IsFinalGroup_;
    private int PassedGroupCount_;
    /// <summary>
    /// False from the start of InitGroupWeight until the tables, gap width and countdown have all
    /// been set.
    /// </summary>
    protected bool LoadComplete_;
    private List<int> CurrRange_;

    /// <summary>
    /// A value of -1 means nothing has been spawned yet, so the first pick never counts as a
    /// repeat.
    /// </summary>
    protected int LastGenIndex_ = -1;

    protected int PassedGroupCount 
    {
        get { return PassedGroupCount_; }
        set 
        {
            // Each assignment mirrors the count to the current scene and then calls the subclass
            // hook. That is why spawning code advances the count through this property rather than
            // the field.
            PassedGroupCount_ = value;
            GameModeManager.CurrScene.PassedGroup = value;
            OnPassedGroupCountChanged(value);
        }
    }

    protected abstract void OnPassedGroupCountChanged(int value);

    /// <summary>
    /// Colliders start enabled only for dynamic groups; static groups wait for EnableCollider to
    /// switch them on.
    /// </summary>
    public void CacheColliderAndDisable(Transform group, bool enableCollider)
    {
        if (!ColliderDic_.ContainsKey(group))
        {
            ColliderDic_.Add(group, new List<Collider2D>());
        }
        var colliders = group.GetComponentsInChildren<Collider2D>();
        for (var i = 0; i < colliders.Length; i++)
        {
            ColliderDic_[group].Add(colliders[i]);
            colliders[i].enabled = enableCollider;
        }
    }

    //开始加载 权值表
    private IEnumerator InitGroupWeight()
    {
        // The flag is cleared first so anything waiting on LoadComplete_ waits for this load. The
        // loop then polls each frame until both config and player data report loaded.
        LoadComplete_ = false;
        while (!GlobalConfig.LoadComplete || !PlayerSys.LoadComplete)
        {
            yield return null;
        }

        GlobalConfig.GetGenGroupWeightBySceneNo(GameModeManager.CurrScene.SceneNo, out GenGroupWeightKeys_, out GenGroupWeightValues_);
        Utility.GetWeightDictKeysList(GenGroupWeightKeys_, GenGroupKeyList_);
        // The first key selects the range table used until the passed count reaches the next key.
        UseWhichRangeInConfig_ = GenGroupKeyList_[0];
        CurrentConfigGroup_ = 0;

        var scene = GlobalConfig.GetProtoSceneConfigBySceneNo(GameModeManager.CurrScene.SceneNo);
        GapWidth_ = scene.GapWidth;
        // Number of further passed-count changes the subclasses let through after the configured
        // groups are used up.
        CountDown_ = scene.RepeatGroupCount;
        LoadComplete_ = true;
    }

    private int SpawnByRandom()
    {
        // Draws uniformly and redraws whenever the entry is 0, so an entry of 0 is never returned.
        var randomIndex = UnityEngine.Random.Range(0, CurrRange_.Count);
        //在可能性下标范围中随机获取一个组编号  因为要保证练习出现两个，可能会循环生成小于第一个的可能性，导致隔得较远需要if判断
        while (CurrRange_[randomIndex] == 0)
        {
            randomIndex = UnityEngine.Random.Range(0, CurrRange_.Count);
        }
        return CurrRange_[randomIndex];
    }

    private int SpawnInOrder()
    {
        // The index advances first and the entry before it is returned. For the range [5, 6, 7],
        // successive calls give 5, 6 and 7, and the third call clears IsInOrder_ so the next
        // SpawnElement draws a new range.
        CurrOrderIndex_++;
        if (CurrOrderIndex_ >= CurrRange_.Count)
        {
            IsInOrder_ = false;
        }
        return CurrRange_[CurrOrderIndex_ - 1];
    }

    private int GetGenIndex()
    {
        var genIndex = LastGenIndex_;
        if (IsInOrder_)
        {
            return SpawnInOrder();
        }
        // Random picks are redrawn until they differ from the previous group. A repeat is accepted
        // only when the range has a single entry.
        do
        {
            genIndex = SpawnByRandom();
        } while (genIndex == LastGenIndex_ && CurrRange_.Count > 1);
        return genIndex;
    }

    //等待通过全部的障碍物
    private IEnumerator DoWaitAllGroupPassed(Action callback)
    {
        // Polls once per frame until every active group has been removed, then runs the callback
        // once.
        while (ActiveElements.Count > 0)
        {
            yield return null;
        }
        callback();
    }

    public int GetPassedGroupCount()
    {
        return PassedGroupCount_;
    }

    /// <summary>
    /// Raw write of the count. Unlike the property setter, it skips the scene update and the
    /// subclass hook.
    /// </summary>
    public void SetPassedGroupCount(int num)
    {
        PassedGroupCount_ = num;
    }

    //各种组的物体开启碰撞器的区域可能不同，在EnableCollider()中移动中的组，并隔几个组设置碰撞器为Enable = true
    protected virtual void EnableCollider(Transform group)
    {
        //禁止重复设置
        if (PreGroup_ == group)
        {
            return;
        }
        // Once the group's position reaches x = -1, its colliders are enabled. PreGroup_ stops
        // this from repeating for the same group every frame.
        if (group.position.x <= EnableColliderPos_)
        {
            PreGroup_ = group;
            StartCoroutine(SetGroupCollider(group, true));
        }
    }

    /// <summary>
    /// Sets every cached collider of the group and ignores groups with no cache entry. It yields
    /// nothing, so all its work happens inside the StartCoroutine call.
    /// </summary>
    protected IEnumerator SetGroupCollider(Transform group, bool state)
    {
        if (ColliderDic_.ContainsKey(group))
        {
            var list = ColliderDic_[group];
            for (var i = 0; i < list.Count; i++)
            {
                list[i].enabled = state;
            }
        }
        yield break;
    }

    //激活组的子物体，有些狗和狮子是通过反射方式来显示的，stage1-dungeon6超大跳跃  stage2-dungeon7超大跳跃  两者都需要通关后在该函数中显示
    protected override void EnableChild(Transform element)
    {
        // Previously collided objects are turned back on first, then every cached child of the
        // group. The group must have a GroupChildrenCache_ entry.
        for (var i = 0; i < CollidedObs_.Count; i++)
        {
            CollidedObs_[i].SetActive(true);
        }
        CollidedObs_.Clear();
        var children = GroupChildrenCache_[element];
        for (var i = 0; i < children.Count; i++)
        {
            children[i].SetActive(true);
        }
    }

    //在终点重置组的金币位置 实现循环生成组 
    //未生成的20组会重置 ，已生成的20组被复用  无法记录复用组上次重置的位置 ，需另外记录
    //地下三层的组不会进入到重用逻辑
    protected void ResetCoinPos(Transform group)
    {
        // Only groups flagged by AddDisorganizedGroup are touched. Their coins go back to the
        // cached spots and the flag is removed, so each flag causes one restore.
        if (ResetCoinList_.Contains(group))
        {
            var children = GroupChildrenCache_[group];
            for (var i = 0; i < children.Count; i++)
            {
                if (children[i].CompareTag("Coin"))
                {
                    children[i].transform.localPosition = CoinPosCacheDic_[group][children[i]];
                }
            }
            ResetCoinList_.Remove(group);
        }
    }

    //反转地面  狮子
    protected virtual void ChangeToDungeonGroup(Transform group)
    {

    }

    //在加载组Loading例程中生成 包括金币的位置等信息重置 
    protected IEnumerator GenAnotherTheSameGroup(List<Transform> list, int genIndex)
    {
        // Clones the first instance and places it at x = startAt; SetParent keeps that world
        // position. The name is set back to Group{n} so that name checks and the int.Parse in the
        // frame loop work on the clone.
        var group = Object.Instantiate(list[0]);
        group.position = Vector3.right * startAt;
        group.SetParent(transform);
        group.name = "Group" + genIndex;
        var element = list[0];
        var childCount = group.childCount;
        var groupList = new List<GameObject>();
        for (var i = 0; i < childCount; i++)
        {
            groupList.Add(group.GetChild(i).gameObject);
        }

        GroupChildrenCache_.Add(group, groupList);
        //循环生成组金币重置位置
        if (ResetCoinList_.Contains(element))
        {
            // If the source is flagged, its cached coin positions are copied to the clone's
            // children, matched by child index. This relies on the clone keeping the same child
            // order.
            var eleList = GroupChildrenCache_[element];
            for (var i = 0; i < eleList.Count; i++)
            {
                if (eleList[i].CompareTag("Coin"))
                {
                    groupList[i].transform.localPosition = CoinPosCacheDic_[element][eleList[i]];
                }
            }
        }

        // The clone gets its own coin-position cache, taken after that copy, so later resets of
        // the clone restore these spots.
        var dic = new Dictionary<GameObject, Vector2>();
        var cacheList = GroupChildrenCache_[group];
        for (var i = 0; i < cacheList.Count; i++)
        {
            cacheList[i].SetActive(true);
            if (cacheList[i].CompareTag("Coin"))
            {
                dic.Add(cacheList[i], cacheList[i].transform.localPosition);
            }
        }
        CoinPosCacheDic_.Add(group, dic);

        var groupInfo = group.GetComponent<GroupInfo>();
        groupInfo.OnPassed = RemoveDynamicGroup;
        GroupInfoDic_.Add(group, groupInfo);

        ChangeToDungeonGroup(group);

        // The clone goes straight into ActiveElements without passing through InactiveElements or
        // ResetCoinPos.
        ActiveElements.Add(group);

        CacheColliderAndDisable(group, groupInfo.IsDynamic);
        // Adding the clone to the list gives this group number a second instance for later swaps.
        // The count and the last index are advanced here, which is why SpawnElement returns right
        // after starting this coroutine.
        list.Add(group);
        PassedGroupCount += 1;
        LastGenIndex_ = genIndex;
        // Clearing LoadingTask_ lets the frame loop spawn again.
        LoadingTask_ = null;
        yield break;
    }

    public override void Enable()
    {
        // Movement settings are set before base.Enable. startAt 7 serves as the spawn x, and its
        // negative is the removal line.
        container = transform;
        startingSpeed = 5.0f;
        startAt = 7.0f;
        spawningRate = 3.25f;
        delayBeforeFirst = 2.0f;
        childCheck = true;

        base.Enable();
        AllElementsDic_ = new Dictionary<int, List<Transform>>();

        // Groups already present as inactive elements get their child and coin caches here, before
        // any spawn happens.
        for (var i = 0; i < InactiveElements.Count; i++)
        {
            var dic = new Dictionary<GameObject, Vector2>();

            var group = InactiveElements[i];

            var list = new List<GameObject>();
            for (var j = 0; j < group.childCount; j++)
            {
                var child = group.GetChild(j);
                list.Add(child.gameObject);

                if (child.CompareTag("Coin"))
                {
                    dic.Add(child.gameObject, child.localPosition);
                }
            }
            CoinPosCacheDic_.Add(group, dic);
            GroupChildrenCache_.Add(group, list);
        }

        // The weight tables load over later frames. SpawnElement needs them, and subclasses wait
        // on LoadComplete_.
        StartCoroutine(InitGroupWeight());
    }

    public void EnableAllColliders()
    {
        for (var i = 0; i < ActiveElements.Count; i++)
        {
            if (ColliderDic_.ContainsKey(ActiveElements[i]))
            {
                var col = ColliderDic_[ActiveElements[i]];
                for (var j = 0; j < col.Count; j++)
                {
                    // Only colliders tagged Obstacle are switched on.
                    if(col[j].CompareTag("Obstacle"))
                        col[j].enabled = true;
                }
            }
        }
    }

    //重用移动中的组
    public void RemoveDynamicGroup(Transform group)
    {
        // Moves the group far off the left edge while keeping its y. With startAt 7 and width 10,
        // x becomes -117, so the next frame's check (-117 + 10 < -7) marks it for removal. Dynamic
        // groups need this because the frame loop does not move them.
        group.position = Vector3.right * (-startAt - GroupInfoDic_[group].Width - 100f) + group.position.y * Vector3.up;
    }

    public override void UpdatePerFrame()
    {
        if (!Paused_)
        {
            SpeedMultiplier = GameModeManager.CurrScene.SpeedMultiplier;
            for (var i = 0; i < ActiveElements.Count; i++)
            {
                var group = ActiveElements[i];
                if (!GroupInfoDic_[group].IsDynamic)
                    group.position -= Vector3.right * startingSpeed * SpeedMultiplier * Time.deltaTime;
                EnableCollider(ActiveElements[i]);
                // A group is finished once its right edge (position + Width) is left of -startAt.
                if (group.position.x + GroupInfoDic_[group].Width < -startAt)
                    RemoveLast = true;
            }
            //清除通过界面的组
            if (RemoveLast)
            {
                RemoveLast = false;
                // The last group on screen is kept unless the run is ending.
                if (ActiveElements.Count > 1 || IsFinalGroup_)
                {
                    var groupName = ActiveElements[0].name;
                    var firstGroup = ActiveElements[0];
                    RemoveElement(firstGroup);
                    // Only groups named Group{n} are destroyed. Their number is parsed back to
                    // drop the AllElementsDic_ entry (Group12 gives 12), so a later spawn of that
                    // number loads the prefab again. Every per-group cache is cleared as well.
                    if (groupName.IndexOf("Group") != -1)
                    {
                        var key = int.Parse(groupName.Replace("Group", string.Empty));
                        InactiveElements.Remove(firstGroup);
                        GroupInfoDic_.Remove(firstGroup);
                        CoinPosCacheDic_.Remove(firstGroup);
                        GroupChildrenCache_.Remove(firstGroup);
                        ColliderDic_.Remove(firstGroup);
                        ResetCoinList_.Remove(firstGroup);
                        AllElementsDic_.Remove(key);
                        Destroy(firstGroup.gameObject);
                    }
                }
            }
            // No spawn happens while the clone task is still running.
            if (LoadingTask_ == null || (LoadingTask_ != null && !LoadingTask_.Running))
            {
                if (ActiveElements.Count > 0)
                {
                    // Spawns when the free space between the last group's right edge and startAt
                    // exceeds GapWidth_. For example, with startAt 7, a last group at x = -2 of
                    // width 6 leaves 3, which is enough for a gap width of 2.5.
                    if (startAt - (ActiveElements[ActiveElements.Count - 1].position.x + GroupInfoDic_[ActiveElements[ActiveElements.Count - 1]].Width) > GapWidth_)
                    {
                        SpawnElement();
                    }
                }
            }
        }
    }

    //激活已经碰撞过的物体
    public void CollidedObstacles(GameObject obs)
    {
        CollidedObs_.Add(obs);
    }

    public override void AddDisorganizedGroup(Transform group)
    {
        if (!ResetCoinList_.Contains(group))
            ResetCoinList_.Add(group);
    }

    public override void SpawnElement()
    {
        if (!CanSpawn_)
        {
            return;
        }
        // A new range is drawn by weight from the current key's table only when no ordered range
        // is in progress; CurrOrderIndex_ then restarts at 0.
        if (!IsInOrder_)
        {
            var weightValuesList = GenGroupWeightValues_[UseWhichRangeInConfig_];
            var weightKeysList = GenGroupWeightKeys_[UseWhichRangeInConfig_];
            CurrRange_ = Utility.RandomObjectByWeight(weightKeysList, weightValuesList, weightValuesList[weightValuesList.Count - 1]) as List<int>;
            IsInOrder_ = GlobalConfig.GetProtoRangeIsInOrder(CurrRange_);
            CurrOrderIndex_ = 0;
        }

        var index = GetGenIndex();
        var loaded = false;
        // The first use of a group number loads its prefab, gives it the name Group{n} used by
        // later name checks and parsing, and fills every per-group cache.
        if (!AllElementsDic_.ContainsKey(index))
        {
            var resPath = string.Format("Group/Group{0}", index);
            var replaceName = string.Format("Group{0}", index);
            var obj = Resources.Load(resPath);
            if (obj == null)
            {
                Debugger.LogError("不存在该组Group" + index);
                return;
            }
            obj = UnityEngine.Object.Instantiate(obj as GameObject);
            var group = (obj as GameObject).transform;
            group.name = replaceName;
            group.SetParent(transform, false);
            var childrenList = new List<Transform>();
            childrenList.Add(group);
            AllElementsDic_.Add(index, childrenList);
            //循环生成组需要重置位置字段
            var groupInfo = group.GetComponent<GroupInfo>();
            GroupInfoDic_.Add(group, groupInfo);
            CacheColliderAndDisable(group, groupInfo.IsDynamic);

            groupInfo.OnPassed = RemoveDynamicGroup;
            var children = new List<GameObject>();
            var coinPosDic = new Dictionary<GameObject, Vector2>();
            for (var i = 0; i < group.childCount; i++)
            {
                var child = group.GetChild(i);
                children.Add(child.gameObject);
                if (child.CompareTag("Coin"))
                {
                    coinPosDic.Add(child.gameObject, child.localPosition);
                }
            }
            CoinPosCacheDic_.Add(group, coinPosDic);
            GroupChildrenCache_.Add(group, children);
        }

        var currList = AllElementsDic_[index];
        Transform currGroup = null;

        // A repeat of the previous number needs a second instance. The first time, one is cloned
        // by the task and this call ends there; after that, the two instances take turns.
        if (index == LastGenIndex_)
        {
            if (currList.Count < 2)
            {
                loaded = true;
                LoadingTask_ = new Task(GenAnotherTheSameGroup(currList, index), true);
                return;
            }
            if (currList[currList.Count - 1].gameObject.activeInHierarchy)
            {
                //虽然会导致交换的空间距离上几乎为0  但是因为符合循环产生组的条件  概率较大  
                //且上有组的障碍已通过  下有组的障碍未通过  需要交换次序  交换队列中第一组和最后一组
                var tmp = currList[currList.Count - 1];
                currList[currList.Count - 1] = currList[0];
                currList[0] = tmp;
            }
        }
        if (!loaded)
        {
            currGroup = currList[currList.Count - 1];
            // A static group of the same name still on screen blocks this spawn; the frame loop
            // retries later.
            for (var i = 0; i < ActiveElements.Count; i++)
            {
                if (ActiveElements[i].name == currGroup.name && !GroupInfoDic_[ActiveElements[i]].IsDynamic)
                {
                    return;
                }
            }
            currGroup.gameObject.SetActive(true);
            InactiveElements.Remove(currGroup);
            ActiveElements.Add(currGroup);
        }
        ChangeToDungeonGroup(currGroup);
        ResetCoinPos(currGroup);
        // Raising the count hands it to the subclass, which may move to the next key, change the
        // gap width or start the ending countdown.
        PassedGroupCount += 1;
        LastGenIndex_ = index;
    }

    public void WaitForAllGroupPassed(Action callback)
    {
        // This flag must be set before the coroutine starts, so the frame loop can remove the
        // final group and let ActiveElements empty out.
        IsFinalGroup_ = true;
        StartCoroutine(DoWaitAllGroupPassed(callback));
    }

    public override void Reset()
    {
        IsFinalGroup_ = false;
        // Stops this layer's coroutines, including a weight load or wait still in progress.
        // CountDown_ stays at -1 until InitGroupWeight runs again.
        StopAllCoroutines();
        CountDown_ = -1;
        LastGenIndex_ = -1;
        IsGroupUseOut_ = false;
        PassedGroupCount_ = 0;
        CurrentConfigGroup_ = 0;
        CurrOrderIndex_ = 0;
        IsInOrder_ = false;
        PreGroup_ = null;
        CurrRange_ = null;
        // This needs the key list filled by InitGroupWeight. The base reset runs last, after this
        // layer's own state is cleared.
        UseWhichRangeInConfig_ = GenGroupKeyList_[0];
        base.Reset();
    }

    public void OnDisable()
    {
        // Drops every cache and table when the component is disabled, then asks Unity to unload
        // assets that are no longer referenced.
        GenGroupKeyList_.Clear();
        AllElementsDic_.Clear();
        GenGroupWeightKeys_.Clear();
        GenGroupWeightValues_.Clear();
        GroupChildrenCache_.Clear();
        GroupInfoDic_.Clear();
        ResetCoinList_.Clear();
        CoinPosCacheDic_.Clear();
        CollidedObs_.Clear();
        ColliderDic_.Clear();
        Resources.UnloadUnusedAssets();
    }
}
