/*
 * Builds the level-selection grid and the star total. OnAwake creates 12 level items from the
 * prefab under LevelPanel. OnShow rebinds each item to its level config and shows the stars earned
 * against the most reachable for the unlocked levels. The back button restores the screen mask,
 * drag and play-button states and returns to GameReadyPanel.
 */
using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;

public class ChooseLevelPanel : UIPanelBehaviour
{
    public GameObject LevelItemPrefab;

    Text StarText_;
    List<LevelItem> LevelItemList_ = new List<LevelItem>();

    protected override void OnAwake()
    {
        base.OnAwake();

        var levelPanel = transform.FindChild("LevelPanel");

        // Item index i stands for level i + 1, which LevelItem uses when clicked.
        for (int i = 0; i < 12; i++)
        {
            var gob = GameObject.Instantiate(LevelItemPrefab);
            gob.transform.SetParent(levelPanel, false);
            LevelItemList_.Add(new LevelItem(gob.transform, i));
        }

        StarText_ = transform.Find("StarText").GetComponent<Text>();

        UIHelper.AddButtonListener(transform, "BackButton", OnBackClick);
    }

    void OnBackClick()
    {
        UIController.Instance.SetMaskScreenState(false);
        UIController.Instance.SetDragScreenState(true);
        MainController.Instance.SetGameReadyPlayButtonState(true);
        UIManager.Instance.ShowPanel<GameReadyPanel>();
    }

    void SelectLevel(int level)
    {
        if (PlayerSys.HasPassedLevel(level))
        {
            MainController.Instance.StartNewLevel(level);
            StageDescPanel.Instance.OnShow(level);
        }
        else
        {
            UIController.Instance.MessageBox(LocalizationManager.Instance.GetCurLocal(104));
        }
    }

    protected override void OnShow(params object[] args)
    {
        base.OnShow(args);
        MainController.Instance.SetGameReadyPlayButtonState(false);
        UIController.Instance.SetDragScreenState(false);

        for (int i = 0; i < 12; i++)
        {
            // Config IDs start at 1.
            GameDef.LevelDescDefine levelDesc = GlobalConfig.GetLevelDescDefine(i + 1);
            LevelItemList_[i].BindData(levelDesc);
        }

        int unlockedLevel = PlayerSys.UnlockedLevel;
        // Capped to the 12 shown levels, so with 5 unlocked the maximum shown is 15, and with 20
        // unlocked it is 36.
        if (unlockedLevel >= 12)
        {
            unlockedLevel = 12;
        }
        StarText_.text = string.Format("{0}/{1}", PlayerSys.GetAllStarNum(), unlockedLevel * 3);
    }
}
