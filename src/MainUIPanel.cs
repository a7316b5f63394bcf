/*
 * The HUD finds its text fields and nodes once in OnAwake, registers for the rune view events and
 * then hides itself, while the static Instance gives access to its public setters. ShowMission
 * writes up to three mission lines and shows them, and a coroutine hides them again and sets
 * GameManager.CanPause. Rune nodes light one by one as runes are picked and all go dark when a
 * rune group is picked or ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD of a run: distance, coins, energy, level progress, the count-down, the rune nodes,
/// the Endless missions and the pause button. It is in the scene from the start, hidden.
/// </summary>
public class MainUIPanel : UIPanelBehaviour
{
    /// <summary>
    /// Assigned in OnAwake, so it stays null until this panel's Awake has run.
    /// </summary>
    public static MainUIPanel Instance;

    private Text DistText_;
    private Text CoinText_;
    private Text EnergyText_;
    private Text PercentText_;
    private Text CountDownText_;
    private Text GroupIndexText_;
    private Transform RuneNode_;
    private Transform MissionNode_;
    private List<Text> MissionTexts_ = new List<Text>();

    protected override void OnAwake()
    {
        base.OnAwake();
        Instance = this;
        DistText_ = transform.Find("Distance/Text").GetComponent<Text>();
        CoinText_ = transform.Find("Coin/Text").GetComponent<Text>();
        EnergyText_ = transform.Find("Energy/Text").GetComponent<Text>();
        PercentText_ = transform.Find("Percent/Text").GetComponent<Text>();
        CountDownText_ = transform.Find("CountDown/Text").GetComponent<Text>();
        GroupIndexText_ = transform.Find("GroupIndex/Text").GetComponent<Text>();
        RuneNode_ = transform.Find("RuneNode");
        MissionNode_ = transform.Find("Mission");
        // The mission lines start hidden, and ShowMission is the only code here that reveals them.
        MissionNode_.gameObject.SetActive(false);
        // Children Mission1 to Mission3, each with a Text child, must exist, or Find returns null
        // and the GetComponent call throws.
        for (int i = 1; i <= 3; i++)
        {
            MissionTexts_.Add(MissionNode_.Find("Mission" + i + "/Text").GetComponent<Text>());
        }
        UIHelper.AddButtonListener(transform, "PauseButton", OnPauseClick);

        EventDispatcher.RegEventListener<GameDef.RuneDefine>(GameEvent.ViewEvent.OnPickRuneView, OnPickRune);
        EventDispatcher.RegEventListener(GameEvent.ViewEvent.OnPickRuneGroupView, ResetRuneNode);
        EventDispatcher.RegEventListener(GameEvent.ViewEvent.OnEndRuneGroupView, ResetRuneNode);
        gameObject.SetActive(false);
    }

    void OnPauseClick()
    {
        // The pause button does nothing until CanPause is true, and SetCanPause is what sets it,
        // for example at the end of HideMission.
        if (GameManager.CanPause)
        {
            UIManager.Instance.ShowPanel<PausePanel>();
        }
    }

    /// <summary>
    /// Shows the run's missions for three seconds; pausing is allowed after that.
    /// </summary>
    public void ShowMission()
    {
        List<MissionPushDefine> missions = MissionSys.Instance.GetMissions();
        for (int i = 0; i < MissionTexts_.Count; i++)
        {
            // With two missions the third line is empty; in a description, "@" becomes progress
            // over level, so progress 3 with level 10 reads "3/10".
            MissionTexts_[i].text = i < missions.Count ? LocalizationManager.Instance.GetCurLocal(missions[i].Mis.Description)
                .Replace("@", MissionSys.Instance.GetProgress(missions[i].Mis.Id) + "/" + missions[i].Mis.Level) : string.Empty;
        }
        MissionNode_.gameObject.SetActive(true);
        // The coroutine runs on this panel, so Unity stops it if the panel is deactivated within
        // the three seconds.
        StartCoroutine(HideMission());
    }

    IEnumerator HideMission()
    {
        yield return new WaitForSeconds(3f);
        MissionNode_.gameObject.SetActive(false);
        SetCanPause();
    }

    public void SetCanPause()
    {
        GameManager.CanPause = true;
    }

    /// <summary>
    /// A picked rune lights the first hidden rune node with its icon.
    /// </summary>
    void OnPickRune(GameDef.RuneDefine rune)
    {
        for (int i = 0; i < RuneNode_.childCount; i++)
        {
            Transform node = RuneNode_.GetChild(i);
            // An inactive node is a free slot; when every node is active, the picked rune is not
            // shown.
            if (!node.gameObject.activeSelf)
            {
                node.GetComponent<Image>().sprite = SpriteManager.Instance.GetSprite(rune.Icon);
                node.gameObject.SetActive(true);
                return;
            }
        }
    }

    /// <summary>
    /// Runs on both the rune group pick and end events, emptying every slot for the next group.
    /// </summary>
    public void ResetRuneNode()
    {
        for (int i = 0; i < RuneNode_.childCount; i++)
        {
            RuneNode_.GetChild(i).gameObject.SetActive(false);
        }
    }

    public void UpdateDist(int value)
    {
        // For example, 125 shows as "125 m".
        DistText_.text = value + " m";
    }

    public void UpdateCoin(int value)
    {
        CoinText_.text = value.ToString();
    }

    public void UpdateEnergy(int value)
    {
        EnergyText_.text = value.ToString();
    }

    public void UpdatePercent(int value)
    {
        PercentText_.text = value + "%";
    }

    public void UpdateCountDown(int value)
    {
        CountDownText_.text = value.ToString();
    }

    public void SetGroupIndex(string name)
    {
        GroupIndexText_.text = name;
    }
}
