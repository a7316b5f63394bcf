/*
 * Shows the rune groups, the three start blessings with their levels, and the coin total, and
 * opens UpLevelRuneBlessPanel when one of them is clicked. Awake hides the panel and registers
 * Init for the OnRunePanelInit event; Init builds one list item per configured rune group and
 * wires the clicks. After that, Updata and UpdataBless rewrite levels and coins in the existing
 * widgets without adding or removing items. Closing hands control back to the game-ready screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class RunePanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the last instance to wake overwrites it.
    /// </summary>
    public static RunePanel Instance;
    /// <summary>
    /// Resources path of the prefab cloned once for each rune group.
    /// </summary>
    private const string RuneItem_ = "RuneConfig/RuneItem";

    #region 界面上显示的UI

    private Transform Mask_;
    // 当前金币数量
    private Text CurrentCoin_;


    //祝福保护面板
    private Transform AbsorbCoin_;
    private Transform Speed_;
    private Transform Shield_;


    private Button BackButton_;

    #endregion

    private Transform RuneListRoot_;
    /// <summary>
    /// Built items keyed by rune combine type cast to int; Init uses the keys to skip types it has
    /// already built.
    /// </summary>
    private Dictionary<int, Transform> RuneList = new Dictionary<int, Transform>();


    void Awake()
    {
        Instance = this;

        #region Initialize UI

        CurrentCoin_ = transform.Find("CoinAmount/CoinText").GetComponent<Text>();
        AbsorbCoin_ = transform.Find("StartBless/AbsorbCoin");
        Speed_ = transform.Find("StartBless/Speed");
        Shield_ = transform.Find("StartBless/Shield");
        RuneListRoot_ = transform.Find("RuneList");



        BackButton_ = transform.Find("BackButton").GetComponent<Button>();
        UIHelper.AddButtonListener(transform, "BackButton", ClosePanel);
        #endregion


        // Init runs only when this event fires, so the rune list stays empty until then; the panel
        // hides itself right after registering.
        EventDispatcher.RegEventListener(GameEvent.RuneSystem.OnRunePanelInit, Init);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 更新神符與祝福的UI
    /// </summary>
    public void Updata(List<ArchiveDef.RuneEffectLevel> runeEffLevelList = null,bool absorbCoin = false,bool shield = false,bool speed = false)
    {
        // Each part is optional, and a null list or a false flag skips it, while the coin total is
        // always refreshed.
        if (runeEffLevelList != null)
        {
            UpdataRuneGroup(runeEffLevelList);
        }
        if (absorbCoin)
        {
            UpdataStartBlessItem(GameDef.BlessType.SB_AbsorbCoin);
        }
        if (shield)
        {
            UpdataStartBlessItem(GameDef.BlessType.SB_Shield);
        }
        if (speed)
        {
            UpdataStartBlessItem(GameDef.BlessType.SB_Speed);
        }

        UpdataCoinAndStar();
    }

    /// <summary>
    /// 更新祝福的UI
    /// </summary>    
    public void UpdataBless(GameDef.BlessType type)
    {  
        // Types other than the three blessings change nothing.
        if (type == GameDef.BlessType.SB_AbsorbCoin)
        {
            UpdataStartBlessItem(GameDef.BlessType.SB_AbsorbCoin);
        }
        if (type == GameDef.BlessType.SB_Shield)
        {
            UpdataStartBlessItem(GameDef.BlessType.SB_Shield);
        }
        if (type == GameDef.BlessType.SB_Speed)
        {
            UpdataStartBlessItem(GameDef.BlessType.SB_Speed);
        }
    }


    /// <summary>
    /// 更新金币数量
    /// </summary>
    public void UpdataCoinAndStar()
    {
        CurrentCoin_.text = PlayerSys.GetCoin().ToString();
    }


    
    /// <summary>
    /// 更新神符列表UI
    /// </summary>
    private void UpdataRuneGroup(List<ArchiveDef.RuneEffectLevel> runeEffLevelList)
    { 
        for (int i = 0; i < runeEffLevelList.Count; i++)
        {
            // Only items already built by Init get new levels; an entry whose RuneEffectType
            // matches no key is skipped and no item is created for it.
            if (RuneList.ContainsKey(runeEffLevelList[i].RuneEffectType))
            {
                UpdataRuneListItem(RuneList[runeEffLevelList[i].RuneEffectType].gameObject, runeEffLevelList[i].Level);
            }
        }
    }

    /// <summary>
    /// 更新开始祝福里的其中一个UI（等级）
    /// </summary>
    private void UpdataStartBlessItem(GameDef.BlessType type)
    {
        // The level text has the form "LV." plus the level, e.g. level 3 shows "LV.3".
        int Level = StartBlessSys.Instance.GetTypeLevel(type);
        switch (type)
        {
            #region 吸金
            case GameDef.BlessType.SB_AbsorbCoin:
                AbsorbCoin_.Find("Level").GetComponent<Text>().text = "LV." + Level.ToString();
                break;
            #endregion

            #region 加速
            case GameDef.BlessType.SB_Speed:
                Speed_.Find("Level").GetComponent<Text>().text = "LV." + Level.ToString();
                break;
            #endregion

            #region 护盾
            case GameDef.BlessType.SB_Shield:
                Shield_.Find("Level").GetComponent<Text>().text = "LV." + Level.ToString();
                break;
            #endregion
        }
    }


    /// <summary>
    /// 初始化符文面板
    /// </summary>
    private void Init()
    {
        List<GameDef.RuneGroupDefine> runeGroupList = GlobalConfig.GetRuneGroupDefine();

        for (int i = 0; i < runeGroupList.Count; i++)
        {
            // Skipping keys already present keeps a repeated init event from adding duplicate
            // items.
            if (RuneList.ContainsKey((int)runeGroupList[i].RuneCombineType))
            {
                continue;
            }
            // Copied into a local declared inside the loop so each click lambda captures its own
            // group.
            GameDef.RuneGroupDefine runeGroup = runeGroupList[i];
            GameObject newGo = AddRuneListItem(runeGroup);
            UIHelper.AddButtonListener(newGo.transform, "Click", () => { OnRuneItemClick((int)runeGroup.RuneCombineType); });
            RuneList.Add((int)runeGroup.RuneCombineType, newGo.transform);

        }

        // Levels and coins are read here once; later changes arrive through Updata and
        // UpdataBless.
        UpdataStartBless();
        

        // Blessing clicks pass false and the blessing type as int to UpLevelRuneBlessPanel, while
        // rune clicks pass true and the combine type.
        UIHelper.AddButtonListener(AbsorbCoin_, "Click", () => { OnBlessClick(GameDef.BlessType.SB_AbsorbCoin); });
        UIHelper.AddButtonListener(Speed_, "Click", () => { OnBlessClick(GameDef.BlessType.SB_Speed); });
        UIHelper.AddButtonListener(Shield_, "Click", () => { OnBlessClick(GameDef.BlessType.SB_Shield); });
        UpdataCoinAndStar();
    }

    private void ClosePanel()
    {
        // Besides hiding, it re-enables the play button, shows the game-ready panel again, removes
        // the screen mask and raises GameReadyBtnEnable with true.
        gameObject.SetActive(false);
        MainController.Instance.SetGameReadyPlayButtonState(true);
        MainController.Instance.OnGameReadyPanelShow();
        UIController.Instance.SetMaskScreenState(false);
        EventDispatcher.TriggerEvent(GameEvent.ViewEvent.GameReadyBtnEnable,true);
    }


    /// <summary>
    /// 添加初始化神符列表
    /// </summary>
    private GameObject AddRuneListItem(GameDef.RuneGroupDefine runeGroup)
    {
        GameObject item = GameObject.Instantiate<GameObject>(Resources.Load<GameObject>(RuneItem_));
        UpdataRuneListItem(item, runeGroup);
        // With worldPositionStays false the clone keeps the prefab's local layout values under the
        // list root.
        item.transform.SetParent(RuneListRoot_, false);
        item.SetActive(true);
        return item;
    }

    private void UpdataRuneListItem(GameObject newGo, GameDef.RuneGroupDefine runeGroup)
    {
        newGo.transform.Find("RuneDescription/RuneTitle").GetComponent<Text>().text = LocalizationManager.Instance.GetCurLocal(runeGroup.Name);
        // Rune items use "Lv." while blessing items use "LV.".
        newGo.transform.Find("RuneDescription/RuneLevelTitle").GetComponent<Text>().text = "Lv." + runeGroup.Level.ToString();

        // Each of the three rune images gets the sprite named by the icon configured for that
        // rune.
        newGo.transform.Find("RuneGroup/Rune_1").GetComponent<Image>().sprite = SpriteManager.Instance.GetSprite(GlobalConfig.GetRuneDefineIcon(runeGroup.Rune1));
        newGo.transform.Find("RuneGroup/Rune_2").GetComponent<Image>().sprite = SpriteManager.Instance.GetSprite(GlobalConfig.GetRuneDefineIcon(runeGroup.Rune2));
        newGo.transform.Find("RuneGroup/Rune_3").GetComponent<Image>().sprite = SpriteManager.Instance.GetSprite(GlobalConfig.GetRuneDefineIcon(runeGroup.Rune3));


    }

    /// <summary>
    /// Overload used by Updata that rewrites only the level text of an existing item.
    /// </summary>
    private void UpdataRuneListItem(GameObject newGo,int level)
    {
        newGo.transform.Find("RuneDescription/RuneLevelTitle").GetComponent<Text>().text = "Lv." + level.ToString();
    }

    /// <summary>
    ///  更新开始祝福物品库里的所有UI
    /// </summary>
    private void UpdataStartBless()
    {
        // Writes the same "LV." text as UpdataStartBlessItem, for all three blessings at once.
        int Level = StartBlessSys.Instance.GetTypeLevel(GameDef.BlessType.SB_AbsorbCoin);
        AbsorbCoin_.Find("Level").GetComponent<Text>().text = "LV." + Level.ToString();

        Level = StartBlessSys.Instance.GetTypeLevel(GameDef.BlessType.SB_Speed);
        Speed_.Find("Level").GetComponent<Text>().text = "LV." + Level.ToString();

        Level = StartBlessSys.Instance.GetTypeLevel(GameDef.BlessType.SB_Shield);
        Shield_.Find("Level").GetComponent<Text>().text = "LV." + Level.ToString();

    }



    /// <summary>
    /// 单击神符时，进入符文解锁或升级UI介面
    /// </summary>
    /// <param name="type"></param>
    private void OnRuneItemClick(int type)
    {
        UpLevelRuneBlessPanel.Instance.OpenUpLevelRuneBlessPanel(true, type);
    }


    /// <summary>
    /// 单击开始祝福选项时，进入开始祝福解锁或升级UI介面
    /// </summary>
    private void OnBlessClick(GameDef.BlessType type)
    {
        UpLevelRuneBlessPanel.Instance.OpenUpLevelRuneBlessPanel(false, (int)type);
    }
}
