/*
 * Drives the title screen before a run. Awake caches the logo, the Play button and the statue
 * animators, and shows the Chinese logo text only for Chinese system languages. Start shows the
 * story panel when PlayerSys.PlayStory is false. Otherwise it shows the ready panel, starts a 6.2
 * s wait that sets IsCGEnded, and poses the statues. Clicking Play hides the panel, disables the
 * ready button and enters endless mode. Statues advance in chapters of three levels, and each
 * chapter animator plays clips p1 to p3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameReadyScene : MonoBehaviour
{
    private Animator Logo_;
    public List<GameObject> RaiseList;
    private GameObject LogoName_;
    private ColliderListener Play_;
    private Collider2D PlayCollider_;
    private List<Animator> ChapterList_ = new List<Animator>();
    private GameObject PlaySpriteGo_;
    private float StartPosX_;

    /// <summary>
    /// Lengths in seconds of clips p1, p2 and p3, read at index clip number minus one by
    /// GetStatuePlayDelay.
    /// </summary>
    private static float[] StatueAnimTime_ = new[] { 3f, 8f, 3.17f };

    public static bool IsCGEnded { get; private set; }

    #region Unity生命周期
    void Awake()
    {
        Logo_ = transform.Find("LoginAnimation/Logo").GetComponent<Animator>();
        LogoName_ = transform.FindChild("LoginAnimation/Logo/Logo_chs").gameObject;

        if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            LogoName_.SetActive(true);
        }
        else
        {
            LogoName_.SetActive(false);
        }

        Play_ = transform.Find("Play").GetComponent<ColliderListener>();
        PlayCollider_ = Play_.GetComponent<Collider2D>();
        Play_.AddCallback(() =>
            {
                EventDispatcher.TriggerEvent<bool>(GameEvent.ViewEvent.GameReadyPanelShow, false);
                EventDispatcher.TriggerEvent<bool>(GameEvent.ViewEvent.GameReadyBtnEnable, false);
                OnInfineModeClick();
            });

        var statue = transform.Find("StatueHall/Statue");
        var chapterCount = statue.childCount;
        for (int i = 0; i < chapterCount; i++)
        {
            ChapterList_.Add(statue.GetChild(i).GetComponent<Animator>());
        }

        IsCGEnded = false;

        PlaySpriteGo_ = Play_.transform.Find("1/Play").gameObject;
        // Kept so that QuitToMain and ResetPos can put the scene back at its starting x after
        // StartScene moves it.
        StartPosX_ = transform.position.x;
    }

    void Start()
    {
        if (!PlayerSys.PlayStory)
        {
            UIManager.Instance.ShowPanelImmediate<StoryPlayPanel>();
        }
        else
        {
            StartReady();
            EventDispatcher.TriggerEvent (GameEvent.ViewEvent.GameReadyBtnEnable, false);

        }
    }

    #endregion

    private void StartReady()
    {
        UIManager.Instance.ShowPanel<GameReadyPanel>();
        StartCoroutine(WaitForOpenCG());
        StatueHall();
    }

    public void SetPlaySpriteState(bool state)
    {
        PlaySpriteGo_.SetActive(state);
    }

    public void StartScene()
    {
        transform.position = Vector3.right * -30;
    }

    #region 油栏升起
    private IEnumerator MoveGameReadyScene(float posX, float time)
    {
        var i = 0f;
        var rate = 1f / time;
        var startPos = transform.position;
        var endPos = new Vector3(posX, transform.position.y, 0);

        while (i < 1)
        {
            if (!GameModeManager.CurrScene.Paused)
            {
                i += Time.deltaTime * rate * GameModeManager.CurrScene.SpeedMultiplier;
                transform.position = Vector3.Lerp(startPos, endPos, i);
            }
            yield return null;
        }

        SetRaiseGoState(false);
    }

    private void SetRaiseGoState(bool state)
    {
        for (int i = 0; i < RaiseList.Count; i++)
        {
            RaiseList[i].gameObject.SetActive(state);
        }

    }
    #endregion

    private void StatueHall()
    {
        // Example: UnlockedLevel 5 gives unlockLevel 4, index 1 and clipIndex 1, so chapter 0
        // plays p3 and chapter 1 plays p1. With UnlockedLevel 1, nothing plays.
        var unlockLevel = PlayerSys.UnlockedLevel - 1;
        var index = unlockLevel / 3;
        var clipIndex = unlockLevel % 3;
        for (int i = 0; i < index; i++)
        {
            ChapterList_[i].Play("p3");
        }

        // Stops at the last chapter, and skips the partial chapter when clipIndex is 0 because it
        // has no clip yet.
        if (index < ChapterList_.Count && clipIndex > 0)
        {
            ChapterList_[index].Play("p" + clipIndex);
        }
    }

    public void RaiseStatue()
    {
        var unlockLevel = PlayerSys.UnlockedLevel - 1;
        var index = unlockLevel / 3;
        var clipIndex = unlockLevel % 3;

        // A level that completes a chapter plays p3 on the previous chapter. For UnlockedLevel 7,
        // unlockLevel 6 gives index 2 and clip 0, so chapter 1 plays p3.
        if (clipIndex == 0)
        {
            index--;
            clipIndex = 3;
        }
        if (index < ChapterList_.Count && clipIndex > 0)
        {
            ChapterList_[index].Play("p" + clipIndex);
            AudioManager.Instance.PlayStatueAudio(clipIndex);
        }
    }

    public void EnablePlayCollider(bool state)
    {
        PlayCollider_.enabled = state;
    }

    public static float GetStatuePlayDelay()
    {
        var unlockLevel = PlayerSys.UnlockedLevel - 1;
        var clipIndex = unlockLevel % 3;
        // Uses the same mapping as RaiseStatue, so the delay matches the clip it plays.
        // UnlockedLevel 5 gives clip 1 and 3 s; UnlockedLevel 7 gives clip 3 and 3.17 s.
        if (clipIndex == 0) clipIndex = 3;

        return StatueAnimTime_[clipIndex - 1];
    }

    public void CloseLogo()
    {
        Logo_.gameObject.SetActive(false);
        Play_.gameObject.SetActive(false);
    }

    public void ShowLogo()
    {
        Logo_.gameObject.SetActive(true);
        Play_.gameObject.SetActive(false);
        UIController.Instance.SetDragScreenState(false);
    }

    public void ShowPlay()
    {
        // A call made while the close animation is already playing does not replay it. Instead it
        // doubles Time.timeScale and restores it to 1 through a 7.5 delayed callback. The check
        // for timeScale 1 keeps repeated calls from stacking.
        if (Logo_.GetCurrentAnimatorStateInfo(0).IsName("logo_close"))
        {
            if (Time.timeScale == 1)
            {
                Time.timeScale = 2;

                StartCoroutine(FunctionLibrary.CallWithDelay(() => { Time.timeScale = 1; }, 7.5f));
            }
            return;
        }
        // The logo stays up until the 2.7 s delayed callback swaps it for the Play button and
        // enables screen dragging.
        Logo_.Play("logo_close");
        StartCoroutine(FunctionLibrary.CallWithDelay(() =>
            {
                Logo_.gameObject.SetActive(false);
                Play_.gameObject.SetActive(true);
                UIController.Instance.SetDragScreenState(true);
            }, 2.7f));
    }

    private IEnumerator WaitForOpenCG()
    {
        yield return new WaitForSeconds(6.2f);
        IsCGEnded = true;
    }

    public void QuitToMain()
    {
        SetRaiseGoState(true);
        transform.position = new Vector3(StartPosX_, transform.position.y, 0);
    }

    public void ResetPos()
    {
        transform.position = new Vector3(StartPosX_, transform.position.y, 0);
    }

    private void OnInfineModeClick()
    {
        Debug.Log("无尽模式");

        // A negative UnlockedLevel shows a localized message instead of starting endless mode.
        if (PlayerSys.UnlockedLevel >= 0)
        {
            // 进入无尽模式
            GameModeManager.Instance.EnterEndless();
            MainController.Instance.CanRevive = true;
        }
        else
        {
            UIController.Instance.MessageBox(LocalizationManager.Instance.GetCurLocal(102));
        }
    }
}
