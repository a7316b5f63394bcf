/*
 * Holds the game's read-only configuration in static tables filled from two sources. LoadXml
 * parses the Global XML resource at once into UI display rules. LoadProtoBuffer starts a coroutine
 * that reads config.bytes from streaming assets, deserializes one ClientConfig message and passes
 * it through a chain of Init methods that index each section by ID or scene number. LoadComplete
 * turns true, and the rune panel event fires, only after that whole chain finishes, so the
 * protobuf getters belong after it. Several lookups walk scene rows by ID from 1 to Count, so
 * scene IDs must form exactly that run.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System.IO;
using ProtoBuf;
using GameDef;

public static class GlobalConfig
{
    #region static
    #region XML
    /// <summary>
    /// Keyed by UIName and filled only by LoadXml.
    /// </summary>
    static Dictionary<string, UIDisplayControl> UIDisplayControlList = new Dictionary<string, UIDisplayControl>();
    public static UIDisplayControl GetUIDisplayControl(string name)
    {
        UIDisplayControl result = null;
        // TryGetValue leaves result null for an unknown name, so callers get null rather than an
        // exception.
        UIDisplayControlList.TryGetValue(name, out result);

        return result;
    }

    /// <summary>
    /// Returns true only when the resource loads and every node parses. Any exception is logged and
    /// becomes false, but entries added before the failure stay in the table.
    /// </summary>
    public static bool LoadXml()
    {
        try
        {
            // Resources.Load takes the path without its extension, which the log message adds
            // back.
            TextAsset textAsset = Resources.Load("Config/Global", typeof(TextAsset)) as TextAsset;
            if (ReferenceEquals(textAsset, null))
            {
                Debug.Log("can not load resource " + "Config/Global" + @".xml");
                return false;
            }

            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(textAsset.text);

            // Only direct children of the root Config element are read. A document without a
            // Config root makes SelectSingleNode return null, and the resulting exception ends in
            // the catch.
            XmlNodeList xmlNodeList = xmlDocument.SelectSingleNode("Config").ChildNodes;

            foreach (XmlNode node in xmlNodeList)
            {
                switch (node.Name)
                {
                    case "SysNotice":
                        string sysNotice = AnalyzeXmlToString(node, "Content");
                        if (sysNotice == string.Empty)
                        {
                            continue;
                        }
                        break;
                    case "UIDisplayControl":
                        UIDisplayControl uIDisplayControl = new UIDisplayControl();
                        uIDisplayControl.UIName = AnalyzeXmlToString(node, "UIName");
                        uIDisplayControl.DontClose = AnalyzeXmlToString(node, "DontClose");
                        uIDisplayControl.ClearOpened = AnalyzeXmlToBool(node, "ClearOpened");
                        uIDisplayControl.JustCloseSelfWhenClosing = AnalyzeXmlToBool(node, "JustCloseSelfWhenClosing");
                        // Add rather than the indexer, so a second node with the same UIName
                        // throws instead of overwriting.
                        UIDisplayControlList.Add(uIDisplayControl.UIName, uIDisplayControl);
                        break;
                }
            }
            return true;
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }
        return false;
    }

    /// <summary>
    /// A missing or empty attribute gives 0. Any other text goes through Int32.Parse, which throws
    /// on non-numeric or out-of-range values.
    /// </summary>
    static int AnalyzeXmlToInt(XmlNode Node, string Key)
    {
        if (Node.Attributes[Key] != null)
        {
            string str = Node.Attributes[Key].Value;
            if (str.Length > 0)
                return System.Int32.Parse(Node.Attributes[Key].Value);
        }

        return 0;
    }

    /// <summary>
    /// A missing attribute gives string.Empty, so callers cannot tell it apart from an attribute
    /// written as empty.
    /// </summary>
    static string AnalyzeXmlToString(XmlNode Node, string Key)
    {
        if (Node.Attributes[Key] != null)
            return Node.Attributes[Key].Value;

        return string.Empty;
    }

    /// <summary>
    /// A missing attribute gives false. A present one must read true or false in any letter case,
    /// since Boolean.Parse throws otherwise and LoadXml's catch then fails the load.
    /// </summary>
    static bool AnalyzeXmlToBool(XmlNode Node, string Key)
    {
        if (Node.Attributes[Key] != null)
        {
            string value = Node.Attributes[Key].Value;
            return System.Boolean.Parse(value);
        }

        return false;
    }
    #endregion


    #region ProtoBuffer
    /// <summary>
    /// Every scene row, keyed by ID; rows with negative AlreadyPassedGroup are kept here too.
    /// </summary>
    static Dictionary<int, SceneDefine> Scenes_ = new Dictionary<int, SceneDefine>();
    static Dictionary<int, RangeDefine> Ranges_ = new Dictionary<int, RangeDefine>();
    static Dictionary<int, TouchDefine> Touchs_ = new Dictionary<int, TouchDefine>();

    /// <summary>
    /// One representative row per SceneNo: the lowest-ID row InitSceneConfig meets.
    /// </summary>
    static Dictionary<int, SceneDefine> ScenesConfig_ = new Dictionary<int, SceneDefine>();
    /// <summary>
    /// Rows whose AlreadyPassedGroup is negative, keyed by that negative value.
    /// </summary>
    static Dictionary<int, SceneDefine> ChangeScene_ = new Dictionary<int, SceneDefine>();
    /// <summary>
    /// Lazy cache of each SceneNo's rows in ID order, built by GetProtoScenesBySceneNo.
    /// </summary>
    static Dictionary<int, List<SceneDefine>> ScenesByNo_ = new Dictionary<int, List<SceneDefine>>();
    /// <summary>
    /// SceneNo to a table of AlreadyPassedGroup to GapWidth, with one entry for every scene row.
    /// </summary>
    static Dictionary<int, Dictionary<int, float>> GapWidth_ = new Dictionary<int, Dictionary<int, float>>();

    static Dictionary<int, MissionInfoExDefine> MissionInfoEx_ = new Dictionary<int, MissionInfoExDefine>();

    /// <summary>
    /// Filled only as a side effect of GetGenGroupWeightBySceneNo, keyed by each range's GroupIndex
    /// object; empty until that method runs.
    /// </summary>
    static Dictionary<object, bool> RangeIsInOrder_ = new Dictionary<object, bool>();

    static List<UnlockRoleDefine> UnlockRoles_ = new List<UnlockRoleDefine>();
    static Dictionary<int, ShoppingCoinDefine> ShoppingCoin_ = new Dictionary<int, ShoppingCoinDefine>();

    static Dictionary<int, List<int>> DramaticStar_ = new Dictionary<int, List<int>>();

    //地图描述
    static Dictionary<int, LevelDescDefine> LevelDescDic_ = new Dictionary<int, LevelDescDefine>();

    //神灵
    static List<DeityBlessingDefine> DeityBlessing_ = new List<DeityBlessingDefine>();

    static List<RuneDefine> RuneDefineList_ = new List<RuneDefine>();
    static List<RuneGroupDefine> RuneGrouDefineList_ = new List<RuneGroupDefine>();

    static List<StartBlessDefine> StartBlessDefineList_ = new List<StartBlessDefine>();
    /// <summary>
    /// False while a load runs and after a failed one; true once AnalyzeProtobufferData has
    /// finished every Init step.
    /// </summary>
    public static bool LoadComplete { get; private set; }
    public static void LoadProtoBuffer()
    {
        // The coroutine runs on GameManager.Instance, which must exist and be active. This call
        // returns before loading finishes.
        GameManager.Instance.StartCoroutine(LoadDataConfig());
    }

    static IEnumerator LoadDataConfig()
    {
        LoadComplete = false;
        string filePath = "file://" + Application.streamingAssetsPath;
        if (Application.isMobilePlatform && Application.platform == RuntimePlatform.Android)
        {
            filePath = Application.streamingAssetsPath;
        }
        using (WWW www = new WWW(filePath + "/" + "config" + ".bytes"))
        {
            yield return www;
            // On a read error the coroutine stops with LoadComplete still false and no event
            // fired.
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.Log(www.error);
                yield break;
            }
            AnalyzeProtobufferData(www.bytes);
        }
    }

    static void InitSceneInfo(ClientConfig allConfig)
    {
        List<SceneDefine> sceneInfo = allConfig.SceneInfo.SceneInfo;

        for (int i = 0; i < sceneInfo.Count; i++)
        {
            Scenes_.Add(sceneInfo[i].ID, sceneInfo[i]);
            // A negative AlreadyPassedGroup marks a scene-change row. Two rows with the same
            // negative value make Add throw, as does a repeated ID above.
            if (sceneInfo[i].AlreadyPassedGroup < 0)
            {
                ChangeScene_.Add(sceneInfo[i].AlreadyPassedGroup, sceneInfo[i]);
            }

        }
        // Runs after the loop because it reads every ID in Scenes_.
        InitSceneConfig();
    }

    static void InitRangeInfo(ClientConfig allConfig)
    {
        List<RangeDefine> rangeInfo = allConfig.RangeInfo.RangeInfo;

        for (int i = 0; i < rangeInfo.Count; i++)
        {
            // A repeated ID is logged, and Add then throws. That skips every later Init step and
            // leaves LoadComplete false.
            if (Ranges_.ContainsKey(rangeInfo[i].ID))
            {
                Debug.LogError("重复RangeID ," + rangeInfo[i].ID);
            }
            Ranges_.Add(rangeInfo[i].ID, rangeInfo[i]);
        }
    }

    static void InitTouchInfo(ClientConfig allConfig)
    {
        List<TouchDefine> touchInfo = allConfig.TouchInfo.TouchInfo;

        for (int i = 0; i < touchInfo.Count; i++)
        {
            // Keyed by SceneNo, so a second touch row for one scene number throws.
            Touchs_.Add(touchInfo[i].SceneNo, touchInfo[i]);
        }
    }
    static void InitMissions(ClientConfig allConfig)
    {
        List<MissionInfoExDefine> missions = allConfig.MissionInfoEx.MissionInfo;
        for (int i = 0; i < missions.Count; i++)
        {
            MissionInfoEx_.Add(missions[i].Id, missions[i]);
        }
    }

    static void InitSceneConfig()
    {
        ScenesConfig_.Clear();

        // Walks IDs 1..Count instead of enumerating the dictionary. Rows are handled in ID order,
        // and a gap in the IDs throws KeyNotFoundException.
        for (int i = 1, count = Scenes_.Count; i <= count; i++)
        {
            // The lowest-ID row of each SceneNo becomes its ScenesConfig_ entry and opens its
            // gap-width table.
            if (!ScenesConfig_.ContainsKey(Scenes_[i].SceneNo))
            {
                ScenesConfig_.Add(Scenes_[i].SceneNo, Scenes_[i]);
                Dictionary<int, float> groupWidth = new Dictionary<int, float>();
                GapWidth_.Add(Scenes_[i].SceneNo, groupWidth);

            }
            // Every row adds its gap width, negative thresholds included. A repeated
            // AlreadyPassedGroup within one SceneNo throws.
            GapWidth_[Scenes_[i].SceneNo].Add(Scenes_[i].AlreadyPassedGroup, Scenes_[i].GapWidth);
        }
    }

    static void InitDramaticStarInfo(ClientConfig allConfig)
    {
        List<DramaticStarDefine> starCondition = allConfig.DramaticStarInfo.DramaticStarInfo;

        for (int i = 0; i < starCondition.Count; i++)
        {
            // Stores the row's own StarConditionList under its Level; a repeated Level throws.
            DramaticStar_.Add(starCondition[i].Level, starCondition[i].StarConditionList);
        }
    }

    static void InitShoppingCoinInfo(ClientConfig allConfig)
    {
        List<ShoppingCoinDefine> coins = allConfig.ShoppingCoinInfo.ShoppingCoinInfo;

        for (int i = 0; i < coins.Count; i++)
        {
            ShoppingCoin_.Add(coins[i].ID, coins[i]);
        }
    }

    static void InitUnlockRoleInfo(ClientConfig allConfig)
    {
        List<UnlockRoleDefine> roles = allConfig.UnlockRoleInfo.UnlockRoleInfo;

        // Keeps the deserialized list itself rather than a copy, replacing any earlier list.
        UnlockRoles_ = roles;
    }

    static void InitDeityBlessingInfo(ClientConfig allConfig)
    {
        List<DeityBlessingDefine> blessings = allConfig.DeityBlessingInfo.DeityBlessingInfo;
        for (int i = 0; i < blessings.Count; i++)
        {
            DeityBlessing_.Add(blessings[i]);
        }
    }

    static void InitLevelDescInfo(ClientConfig allConfig)
    {
        List<LevelDescDefine> levels = allConfig.LevelDescInfo.LevelDescInfo;
        for (int i = 0; i < levels.Count; i++)
        {
            LevelDescDic_.Add(levels[i].ID, levels[i]);
        }
    }

    static void InitLocalizationTxtInfo(ClientConfig allConfig)
    {
        List<LocalizationDefine> localizationInfo = allConfig.LocalizationInfo.LocalizationInfo;
        for (int i = 0; i < localizationInfo.Count; i++)
        {
            // Every entry is handed over before the single UpdataLocalizerList call at the end.
            LocalizationManager.Instance.AddLocalizationDefie(localizationInfo[i]);
        }
        LocalizationManager.Instance.UpdataLocalizerList();
    }

    static void InitRuneInfo(ClientConfig allConfig)
    {
        var info = allConfig.RuneInfo;
        for (int i = 0; i < info.RuneInfo.Count; i++)
        {
            RuneDefineList_.Add(info.RuneInfo[i]);
        }
    }

    static void InitRuneGroupInfo(ClientConfig allConfig)
    {
        var info = allConfig.RuneGroupInfo;
        for (int i = 0; i < info.RuneGroupInfo.Count; i++)
        {
            RuneGrouDefineList_.Add(info.RuneGroupInfo[i]);
        }
    }

    static void InitStartBlessInfo(ClientConfig allConfig)
    {
        var info = allConfig.StartBless;
        for (int i = 0; i < info.StartBless.Count; i++)
        {
            StartBlessDefineList_.Add(info.StartBless[i]);
        }
    }
    static void AnalyzeProtobufferData(byte[] bytes)
    {
        MemoryStream stream = new MemoryStream(bytes);
        var data = Serializer.Deserialize<ClientConfig>(stream);
        // Scenes are indexed first, building Scenes_, ChangeScene_, ScenesConfig_ and GapWidth_.
        // Any step that throws, for example on a duplicate key, escapes the coroutine and skips
        // the later steps, LoadComplete and the event.
        InitSceneInfo(data);
        InitRangeInfo(data);
        InitTouchInfo(data);
        InitMissions(data);

        InitDramaticStarInfo(data);
        InitShoppingCoinInfo(data);
        InitUnlockRoleInfo(data);
        InitDeityBlessingInfo(data);
        InitLevelDescInfo(data);
        InitLocalizationTxtInfo(data);
        InitRuneInfo(data);
        InitRuneGroupInfo(data);
        InitStartBlessInfo(data);
        // Set before the event, so listeners that check LoadComplete already see true.
        LoadComplete = true;
        EventDispatcher.TriggerEvent(GameEvent.RuneSystem.OnRunePanelInit);
    }
    #endregion

    public static SceneDefine GetProtoSceneById(int id)
    {
        return Utility.TryGetValue<int, SceneDefine>(id, Scenes_);
    }

    public static RangeDefine GetProtoRangeById(int id)
    {
        return Utility.TryGetValue<int, RangeDefine>(id, Ranges_);
    }

    public static TouchDefine GetProtoTouchBySceneNo(int sceneNo)
    {
        return Utility.TryGetValue<int, TouchDefine>(sceneNo, Touchs_);
    }

    public static SceneDefine GetProtoSceneConfigBySceneNo(int scenoNo)
    {
        return Utility.TryGetValue<int, SceneDefine>(scenoNo, ScenesConfig_);
    }

    public static int GetProtoChangeSceneBgId(int negativeFlag)
    {
        // Reads BgID straight off the lookup result, so negativeFlag must be one of the negative
        // keys stored by InitSceneInfo.
        return Utility.TryGetValue<int, SceneDefine>(negativeFlag, ChangeScene_).BgID;
    }
    public static float GetProtoGapWidthByPassedGroup(int passedGroup)
    {
        // Uses the gap-width table of the current scene's SceneNo. The indexer throws
        // KeyNotFoundException if that SceneNo has no rows.
        return Utility.TryGetValue<int, float>(passedGroup, GapWidth_[GameModeManager.CurrScene.SceneNo]);
    }
    public static List<UnlockRoleDefine> GetProtoAllRole()
    {
        // Returns the stored list itself, so changes by the caller change the configuration.
        return UnlockRoles_;
    }
    public static ShoppingCoinDefine GetProtoShoppingCoin(int id)
    {
        return Utility.TryGetValue<int, ShoppingCoinDefine>(id, ShoppingCoin_);
    }

    public static List<int> GetProtoStarCommentCondition(int level)
    {
        return Utility.TryGetValue<int, List<int>>(level, DramaticStar_);
    }

    public static List<DeityBlessingDefine> GetProtoAllDeityBlessing()
    {
        return DeityBlessing_;
    }

    public static LevelDescDefine GetLevelDescDefine(int levelID)
    {
        return Utility.TryGetValue<int, LevelDescDefine>(levelID, LevelDescDic_);
    }

    /// <summary>
    /// Gives progress as a whole percent: groups already passed over passed plus groups still
    /// ahead, where the groups ahead are summed from the SceneNo's rows at or beyond the current
    /// position.
    /// </summary>
    public static int GetProtoPassedObstaclePercentOfLevel(int sceneNo, int passedGroupCount)
    {
        List<SceneDefine> scenes = GetProtoScenesBySceneNo(sceneNo);
        int groupCount = 0;

        // The count becomes zero-based. sub then holds the previous row's threshold, so each row
        // contributes only the groups between it and the row before.
        passedGroupCount--;

        int sub = passedGroupCount;

        for (int i = 0; i < scenes.Count; i++)
        {
            if (scenes[i].AlreadyPassedGroup < passedGroupCount)
            {
                continue;
            }

            int genGroupCount = scenes[i].AlreadyPassedGroup - sub;

            sub = scenes[i].AlreadyPassedGroup;
            List<int> rangeID = scenes[i].RangeID;
            int minGroupIndex = int.MaxValue;
            bool mustPassed = false;
            for (int j = 0; j < rangeID.Count; j++)
            {
                RangeDefine range = GetProtoRangeById(rangeID[j]);
                // A Random range counts every group up to this row's threshold and ends the row.
                // Other ranges only keep the smallest GroupIndex count seen.
                if (range.GenGroupType == EGenGroupType.Random)
                {
                    groupCount += genGroupCount;
                    break;
                }
                else
                {
                    int count = range.GroupIndex.Count;
                    if (count < minGroupIndex)
                    {
                        minGroupIndex = count;
                    }
                    // Reached only when no range in the row was Random. The row then adds the
                    // fewest groups any of its ranges holds, and a row without ranges adds
                    // nothing.
                    if (j == rangeID.Count - 1)
                    {
                        mustPassed = true;
                    }
                }
            }

            if (mustPassed)
            {
                groupCount += minGroupIndex;
            }
        }
        // RepeatGroupCount of the SceneNo's representative row is added once.
        groupCount += GetProtoSceneConfigBySceneNo(sceneNo).RepeatGroupCount;

        // Example: passedGroupCount 11 becomes 10. With rows at thresholds 5, 20 and 30, row 5 is
        // skipped. Row 20 is Random and adds 20-10=10. Row 30 has only in-order ranges of 4 and 6
        // groups and adds 4. With RepeatGroupCount 6 the groups ahead total 20, so 10/30 gives 33
        // after truncation.
        float scopePercent = (float)passedGroupCount / (float)(passedGroupCount + groupCount);
        return (int)(scopePercent * 100f);
    }

    public static Dictionary<int, MissionInfoExDefine> GetProtoMissions()
    {
        return MissionInfoEx_;
    }

    /// <summary>
    /// 每个sceneNo下每段group总权重
    /// </summary>
    /// <param name="sceneNo"></param>
    /// <param name="Keys">已经通过的Group次数</param>
    /// <param name="Values">每段Group的权重和</param>
    public static void GetGenGroupWeightBySceneNo(int sceneNo, out Dictionary<int, List<object>> Keys, out Dictionary<int, List<int>> Values)
    {
        // Each row of the SceneNo puts, under its AlreadyPassedGroup, the GroupIndex objects of
        // its ranges into Keys and their weights followed by their sum into Values. For example,
        // weights 3 and 5 give [3, 5, 8], so the last element is always the total.
        List<SceneDefine> scenes = GetProtoScenesBySceneNo(sceneNo);

        // New dictionaries on every call, so callers own them. A repeated AlreadyPassedGroup in
        // the SceneNo throws on Add.
        Keys = new Dictionary<int, List<object>>();
        Values = new Dictionary<int, List<int>>();
        for (int i = 0; i < scenes.Count; i++)
        {
            List<int> rangeIDList = scenes[i].RangeID;

            List<object> rangeList = new List<object>();
            List<int> weightList = new List<int>();

            int totalWeight = 0;
            for (int j = 0; j < rangeIDList.Count; j++)
            {
                RangeDefine range = GetProtoRangeById(rangeIDList[j]);
                // Records whether each range is InOrder under its GroupIndex object, and the first
                // record per key wins. Object keys match by that object's equality, so
                // GetProtoRangeIsInOrder should be given an object taken from Keys.
                if (!RangeIsInOrder_.ContainsKey(range.GroupIndex))
                {
                    RangeIsInOrder_.Add(range.GroupIndex, range.GenGroupType == EGenGroupType.InOrder);
                }

                if (range == null)
                {
                    Debugger.LogError("没有配置相应range");
                }
                rangeList.Add(range.GroupIndex);
                totalWeight += range.Weight;
                weightList.Add(range.Weight);
            }
            weightList.Add(totalWeight);


            Keys.Add(scenes[i].AlreadyPassedGroup, rangeList);
            Values.Add(scenes[i].AlreadyPassedGroup, weightList);
        }
    }

    public static bool GetProtoRangeIsInOrder(object rangeList)
    {
        // Answers only for GroupIndex objects already registered by GetGenGroupWeightBySceneNo.
        return Utility.TryGetValue<object, bool>(rangeList, RangeIsInOrder_);
    }

	public static string GetLocalitionText(int id)
	{
		return LocalizationManager.Instance.GetCurLocal(id);
	}

    public static List<RuneDefine> GetRuneDefineList()
    {
        return RuneDefineList_;
    }

    public static string GetRuneDefineIcon(int id)
    {
        // Linear scan that returns the icon of the first row with this ID, or string.Empty when
        // none matches.
        for (int i = 0; i < RuneDefineList_.Count; i++)
        {
            if (id == RuneDefineList_[i].ID)
            {
                return RuneDefineList_[i].Icon;
            }
        }
        return string.Empty;
    }

    public static List<RuneGroupDefine> GetRuneGroupDefine()
    {
        return RuneGrouDefineList_;
    }
    #endregion

    static List<SceneDefine> GetProtoScenesBySceneNo(int sceneNo)
    {
        // Built once per SceneNo on first request by walking IDs 1..Count, so the list is in ID
        // order. An unknown SceneNo caches an empty list, and every caller shares the cached list.
        if (!ScenesByNo_.ContainsKey(sceneNo))
        {
            List<SceneDefine> scenesList = new List<SceneDefine>();
            for (int i = 1, count = Scenes_.Count; i <= count; i++)
            {
                if (Scenes_[i].SceneNo == sceneNo)
                {
                    scenesList.Add(Scenes_[i]);
                }
            }
            ScenesByNo_.Add(sceneNo, scenesList);
        }

        return ScenesByNo_[sceneNo];
    }

    public static SceneDefine GetProtoScene(int Id)
    {
        // Searches only the Infinite scene rows and returns null when none has this ID.
        List<SceneDefine> scenes = GetProtoScenesBySceneNo(Scene.Infinite);
        for (int i = 0; i < scenes.Count; i++)
        {
            if (scenes[i].ID == Id)
            {
                return scenes[i];
            }
        }
        return null;
    }

    public static EGameModeType GetProtoTypeFormGroupConfig(int GroupConfig)
    {
        List<SceneDefine> scenes = GetProtoScenesBySceneNo(Scene.Infinite);
        for (int i = 0; i < scenes.Count; i++)
        {
            // The first Infinite row whose threshold equals GroupConfig decides; NoneMode when
            // none matches.
            if (scenes[i].AlreadyPassedGroup == GroupConfig)
            {
                return scenes[i].GameModeType;
            }

        }
        return EGameModeType.NoneMode;
    }

    public static int GetInfiniteLastIndex()
    {
        List<SceneDefine> scenes = GetProtoScenesBySceneNo(Scene.Infinite);
        int index = 0;
        int maxIndex = 0;
        int last = 0;
        int finalIndex = 0;
        // Skips RuneGroup and Dungeon rows and rows with a threshold of 0 or below. Each row whose
        // threshold beats the highest so far becomes maxIndex, and finalIndex keeps the previous
        // highest.
        for (int i = 0; i < scenes.Count; i++)
        {
            if (scenes[i].GameModeType == EGameModeType.RuneGroup ||
                scenes[i].GameModeType == EGameModeType.Dungeon)
            {
                continue;
            }
            if (scenes[i].AlreadyPassedGroup <= 0)
            {
                continue;
            }

            if (last < scenes[i].AlreadyPassedGroup)
            {
                maxIndex = i;
                finalIndex = last;
                last = scenes[i].AlreadyPassedGroup;
            }
        }
        // The result adds every group of the top row's ranges to the previous threshold. For
        // example, thresholds 10, 25 and 40, where the 40 row holds ranges of 3 and 4 groups, give
        // 25 + 7 = 32. If no row qualifies, row 0 is used with base 0.
        index = finalIndex;
        //last range need passed all;
        for (int j = 0; j < scenes[maxIndex].RangeID.Count; j++)
        {
            RangeDefine range = GlobalConfig.GetProtoRangeById(scenes[maxIndex].RangeID[j]);
            index += range.GroupIndex.Count;
        }
        return index;
    }

    public static int GetBlessCount(BlessType type, int level)
    {
        // The first row matching both type and level decides. Shields report ShieldCount and every
        // other type its duration; 0 when no row matches.
        for (int i = 0; i < StartBlessDefineList_.Count; i++)
        {
            if (type == StartBlessDefineList_[i].Type && level == StartBlessDefineList_[i].Level)
            {
                if (type != BlessType.SB_Shield)
                {
                    return StartBlessDefineList_[i].duration;
                }
                else
                {
                    return StartBlessDefineList_[i].ShieldCount;
                }
                
            }
        }
        return 0;
    }

    public static StartBlessDefine GetBlessDefine(BlessType type, int level)
    {
        // Same match rule as GetBlessCount, giving null when no row matches.
        for (int i = 0; i < StartBlessDefineList_.Count; i++)
        {
            if (type == StartBlessDefineList_[i].Type && level == StartBlessDefineList_[i].Level)
            {
                return StartBlessDefineList_[i];
            }
        }
        return null;
    }
}
