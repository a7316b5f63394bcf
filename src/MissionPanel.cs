/*
 * Drives a mission screen with three slots in two layouts: a normal list whose back button returns
 * to the game-ready panel, and an end-of-run list opened by InfiniteGameEndShow. IsGameEnd picks
 * which Text lists UpdataMission fills, and whichever layout is active receives the progress and
 * completion animations. Progress count-ups add onto MissionPreProcess, and coin count-ups add
 * onto the number shown in the coin text. The end-of-run list can be closed only once
 * BackBtnOnclick is set, either after one second or at once if no mission completes.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class MissionPanel : UIPanelBehaviour
{
    public static MissionPanel Instance;

    /// <summary>
    /// True while the end-of-run layout is up, so UpdataMission writes to the GameEnd text lists
    /// instead of the normal ones; only ClosePanel clears it.
    /// </summary>
    private bool IsGameEnd;


    #region 任務UI
    /// <summary>
    /// Each list holds one entry per slot, filled in OnAwake with index 0 to 2 matching Mission1 to
    /// Mission3; mission indexes passed to the animation methods index them directly.
    /// </summary>
    private List<GameObject> MissionGameObjectList = new List<GameObject>();
    private List<GameObject> EndMissionGameObjectList = new List<GameObject>();
    private List<Text> MissionList_ = new List<Text>();
    private List<Text> AwardCoinList_ = new List<Text>();

    private Button Mission1_Btn_;
    private Button Mission2_Btn_;
    private Button Mission3_Btn_;
    private Text CoinCount_;
    #endregion


    #region 遊戲結束獎勵
    private List<Text> GameEndMissionList_ = new List<Text>();
    private List<Text> GameEndAwardCoinList_ = new List<Text>();
    private Button OnGameEndBtn_;
    #endregion


    #region 變數
    private Transform MissionImage_;
    private Transform GameEndMissionImage_;

    private int AddCoinNumber = 0;
    /// <summary>
    /// Non-null while a coin count-up runs, so a second request only tops up AddCoinNumber instead
    /// of starting another coroutine.
    /// </summary>
    private Coroutine AddCoinTask_;
    /// <summary>
    /// Displayed progress per mission index, used as the starting value of the progress count-up;
    /// it needs an entry for every index passed to PlayAddProgressAnimation, since
    /// AddProcessAnimation adds to it in place.
    /// </summary>
    public List<int> MissionPreProcess = new List<int>();

    private bool PlayAddAniMission_0 = false;
    private bool PlayAddAniMission_1 = false;
    private bool PlayAddAniMission_2 = false;
    private bool BackBtnOnclick = false;
    #endregion



    protected override void OnAwake()
    {
        base.OnAwake();
        Instance = this;
        MissionImage_ = transform.Find("MissionPanelMission");


        // Slots are found by the fixed child paths Mission1 to Mission3, so if one is missing Find
        // returns null and the GetComponent call throws.
        for (int i = 1; i <= 3; i++)
        {
            MissionList_.Add(MissionImage_.Find("Mission" + i + "/GameObject/Mission Text").GetComponent<Text>());
            AwardCoinList_.Add(MissionImage_.Find("Mission" + i + "/GameObject/AwardCoins").GetComponent<Text>());
            MissionGameObjectList.Add(MissionImage_.Find("Mission" + i + "/GameObject").gameObject);
        }
        CoinCount_ = transform.Find("CoinAmount/CoinText").GetComponent<Text>();

        UIHelper.AddButtonListener(MissionImage_, "BackButton", () =>
       {
           UIManager.Instance.ClosePanel<MissionPanel>(true);
           UIController.Instance.SetMaskScreenState(false);
           MainController.Instance.SetGameReadyPlayButtonState(true);
           UIManager.Instance.ShowPanel<GameReadyPanel>();
       });
        Mission1_Btn_ = MissionImage_.Find("Mission1/GameObject/Button").GetComponent<Button>();
        Mission2_Btn_ = MissionImage_.Find("Mission2/GameObject/Button").GetComponent<Button>();
        Mission3_Btn_ = MissionImage_.Find("Mission3/GameObject/Button").GetComponent<Button>();


        GameEndMissionImage_ = transform.Find("Root/GameEndMission");
        for (int i = 1; i <= 3; i++)
        {
            GameEndMissionList_.Add(GameEndMissionImage_.Find("Mission" + i + "/GameObject/Mission Text").GetComponent<Text>());
            GameEndAwardCoinList_.Add(GameEndMissionImage_.Find("Mission" + i + "/GameObject/AwardCoins").GetComponent<Text>());
            EndMissionGameObjectList.Add(GameEndMissionImage_.Find("Mission" + i + "/GameObject").gameObject);
        }
        OnGameEndBtn_ = GameEndMissionImage_.Find("OnGameEndBtn").GetComponent<Button>();
        OnGameEndBtn_.onClick.AddListener(ClosePanel);


        Mission1_Btn_.onClick.AddListener(() => {PlayAdds(0);});
        Mission2_Btn_.onClick.AddListener(() => {PlayAdds(1);});
        Mission3_Btn_.onClick.AddListener(() => {PlayAdds(2);});

        gameObject.SetActive(false);
    }

	protected override void OnShow(params object[] args)
	{
		base.OnShow(args);
        MainController.Instance.SetGameReadyPlayButtonState(false);
        UpdataMission();
         
        // Flags raised by SetAddAnimation are cleared on each show, so each one holds only until
        // the panel is next shown.
        if (PlayAddAniMission_0)
        {
            PlayAddAniMission_0 = false;
        }
        if (PlayAddAniMission_1)
        {
            PlayAddAniMission_1 = false;
        }
        if (PlayAddAniMission_2)
        {
            PlayAddAniMission_2 = false;
        }
	}

    protected override void OnClose()
    {
        base.OnClose();
        MainController.Instance.SetGameReadyPlayButtonState(true);
    }

    /// <summary>
    /// Hiding the panel stops a running coin count-up; the next one starts afresh, and the total is
    /// read again when the panel is shown.
    /// </summary>
    void OnDisable()
    {
        AddCoinTask_ = null;
        AddCoinNumber = 0;
    }


    /// <summary>
    /// 更新進度
    /// </summary>
    public void UpdataMission()
    {
        #region 一般的
        // Missions are written to slots by list position, so the list may hold at most three
        // entries, one per slot.
        List<MissionPushDefine> missions = MissionSys.Instance.GetMissions();

        for (int i = 0; i < missions.Count; i++)
        {
            MissionPushDefine m = missions[i];

            string msg = LocalizationManager.Instance.GetCurLocal(m.Mis.Description);
            int AmountProgress = MissionSys.Instance.GetProgress(m.Mis.Id);

            if (IsGameEnd)
            {
                // The "@" placeholder in the localized description becomes the progress, e.g.
                // progress 3 of level 10 inserts "<color=yellow> 3/10 </color>" into the sentence.
                GameEndMissionList_[i].text = msg.Replace("@", "<color=yellow> " + AmountProgress + "/" + m.Mis.Level + " </color>");
                GameEndAwardCoinList_[i].text = string.Format("+{0}", m.Mis.GainCount);
            }
            else
            {
                MissionList_[i].text = msg.Replace("@", "<color=yellow> " + AmountProgress + "/" + m.Mis.Level + " </color>");
                AwardCoinList_[i].text = string.Format("+{0}", m.Mis.GainCount);
            }

        }

        // The coin total is read fresh only in the normal layout; in the end-of-run layout
        // InfiniteGameEndShow sets it and coin count-ups then add to it.
        if (MissionImage_.gameObject.activeSelf)
        {
            CoinCount_.text = PlayerSys.GetCoin().ToString();
        }

        #endregion
    }

    /// <summary>
    /// 終結無限遊戲
    /// </summary>
    public void InfiniteGameEndShow()
    {
        BackBtnOnclick = false;
        // Set before the OnShow call below so that UpdataMission fills the end-of-run slots.
        IsGameEnd = true;
        MissionImage_.gameObject.SetActive(false);
        GameEndMissionImage_.gameObject.SetActive(true);
        gameObject.SetActive(true);
        OnGameEndBtn_.gameObject.SetActive(false);
        CoinCount_.text = PlayerSys.GetCoin().ToString();

        // When CompleteMission returns false the layout closes at once; the gate is set first
        // because ClosePanel does nothing without it.
        if (!MissionSys.Instance.CompleteMission(MainController.Instance.MyPlayer.CurMissionDataProcess))
        {
            BackBtnOnclick = true;
            ClosePanel();
            return;
        }


        this.OnShow();
        StartCoroutine(SetBackBtnOnClick());
    }

    /// <summary>
    /// 设置返回按钮可以点击
    /// </summary>
    private IEnumerator SetBackBtnOnClick()
    {
        yield return new WaitForSeconds(1.0f);
        BackBtnOnclick = true;
        OnGameEndBtn_.gameObject.SetActive(true);
        yield return 0;
    }


    public void SetAddAnimation(int index)
    {
        switch (index)
        {
            case 0:
                PlayAddAniMission_0 = true;
                break;
            case 1:
                PlayAddAniMission_1 = true;
                break;
            case 2:
                PlayAddAniMission_2 = true;
                break;
        }
    }

    /// <summary>
    /// 播放增加金币数量动画
    /// </summary>
    public void PlayAddCoinTextAnimation(int addCoin)
    {
        AddCoinNumber += addCoin;
        if (AddCoinTask_ == null)
        { 
            AddCoinTask_ = StartCoroutine(AddCoinAnimation());
        }
    }


    /// <summary>
    /// 增加金币数量
    /// </summary>
    private IEnumerator AddCoinAnimation()
    {
        while (AddCoinNumber > 0)
        {
            int randNumber = 1;
            // The step grows with what remains: at 100 or more it is random from 50 up to half the
            // remainder, upper bound excluded, e.g. 250 left gives 50 to 124; from 10 to 99 the
            // step starts at 5; below 10 it is 1.
            if (AddCoinNumber >= 100)
            {
                randNumber = UnityEngine.Random.Range(50, AddCoinNumber / 2);
            }
            else if (AddCoinNumber >= 10)
            {
                randNumber = UnityEngine.Random.Range(5, AddCoinNumber / 2);
            }

            // The shown coin text is parsed back as an integer, so it must hold a plain number
            // before the count-up starts.
            CoinCount_.text = (int.Parse(CoinCount_.text) + randNumber).ToString();
            AddCoinNumber = AddCoinNumber - randNumber;

            AudioManager.Instance.PlayAddGold();
            yield return new WaitForSeconds(0.03f);
        }
        AddCoinTask_ = null;
        yield return 0;
    }

    /// <summary>
    /// 播放進度列動畫
    /// </summary>
    /// <param name="index">任務索引</param>
    /// <param name="addNumber">增加的數量</param>
    public void PlayAddProgressAnimation(List<int> index, List<int> addNumber, Action callback)
    {
        // The active layout decides which text list animates; index and addNumber must have equal
        // length, with index[i] naming the slot for addNumber[i].
        if (MissionImage_.gameObject.activeSelf)
        {
            StartCoroutine(AddProcessAnimation(MissionList_, index, addNumber, callback));
        }
        else
        {
            StartCoroutine(AddProcessAnimation(GameEndMissionList_, index, addNumber, callback));
        }
    }

    /// <summary>
    /// 增加進度條 協程
    /// </summary>
    private IEnumerator AddProcessAnimation(List<Text> textList, List<int> index, List<int> addNumber, Action callback)
    {
        bool isBreak = false;
        List<MissionPushDefine> list = MissionSys.Instance.GetMissions();

        float sleepTime = 0.05f;
        // Each pass moves every mission with an amount left by one step, so several missions count
        // up interleaved; the loop ends after a pass in which all amounts are zero.
        while (!isBreak)
        {
            int zeroSize = 0;
            for (int i = 0; i < index.Count; i++)
            {
                int randNumber = 0;
                if (addNumber[i] > 0)
                {
                    MissionPushDefine m = list[index[i]];
                    string msg = LocalizationManager.Instance.GetCurLocal(m.Mis.Description);
                    // Above 100 the step is 50 to half the remainder, above 10 it is 10 to half,
                    // otherwise 1; e.g. 40 left takes 10 to 19. The caller's addNumber list is
                    // decremented in place.
                    if (addNumber[i] > 100)
                    {
                        randNumber = UnityEngine.Random.Range(50, addNumber[i] / 2);
                        MissionPreProcess[index[i]] += randNumber;
                        addNumber[i] -= randNumber;
                        sleepTime = 0.05f;
                    }
                    else if (addNumber[i] > 10)
                    {
                        randNumber = UnityEngine.Random.Range(10, addNumber[i] / 2);
                        MissionPreProcess[index[i]] += randNumber;
                        addNumber[i] -= randNumber;
                        sleepTime = 0.04f;
                    }
                    else
                    {
                        MissionPreProcess[index[i]] += 1;
                        addNumber[i] -= 1;
                        sleepTime = 0.03f;
                    }

					int AmountProgress = MissionPreProcess[index[i]];
					if (addNumber[i] > 0)
					{
						textList[index[i]].text = msg.Replace("@", "<color=yellow> " + AmountProgress + "/" + m.Mis.Level + " </color>");
					}
					else
					{
						textList[index[i]].text = msg.Replace("@", "<color=yellow> " + AmountProgress + "/" + m.Mis.Level + " </color>");
					}
                }
                else
                {
                    zeroSize++;
                }
                // The wait follows every entry, finished ones included, and is split by entry
                // count, so one pass lasts about sleepTime; sleepTime keeps the value set by the
                // last entry that advanced.
                yield return new WaitForSeconds(sleepTime / index.Count);
            }
            if (zeroSize == index.Count)
            {
                isBreak = true;
            }
        }

        if (callback != null)
        {
            callback();
        }


        yield return 0;
    }

    /// <summary>
    /// 播放任務完成動畫
    /// </summary>
    public void PlayCompleteMissionAnimation(int index)
    {
        AudioManager.Instance.PlayMissionChange();
        if (MissionImage_.gameObject.activeSelf)
        {
            // The slot in the active layout is animated, and its Animator must contain a state
            // named MissionSee_ani.
            MissionGameObjectList[index].GetComponent<Animator>().Play("MissionSee_ani");
        }
        else
        {
            EndMissionGameObjectList[index].GetComponent<Animator>().Play("MissionSee_ani");
        }
    }

    private void ClosePanel()
    {
        if (BackBtnOnclick)
        {
            // Resets to the normal layout so the next open shows the regular list, then hands off
            // to the big gold panel; the gate is cleared so later clicks are ignored until it is
            // set again.
            IsGameEnd = false;
            MissionImage_.gameObject.SetActive(true);
            GameEndMissionImage_.gameObject.SetActive(false);
            gameObject.SetActive(false);
            MainController.Instance.ShowBigGoldPanel();
            BackBtnOnclick = false;
        }
    }

	private void PlayAdds(int index)
	{
		OnSkipMissionClick(index,true);
	}


	private void OnSkipMissionClick(int index, bool result)
	{
		if (result)
		{
			// The mission change runs as a coroutine on this panel, so Unity stops it if the
			// panel's object is deactivated.
			StartCoroutine(MissionSys.Instance.ChangeMission(index));
		}
	}

}
