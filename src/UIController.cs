/*
 * A scene-level Unity controller that other code reaches through the static Instance. Awake caches
 * the child components it drives, and Start opens the notification panel two seconds later. Its
 * methods open panels through UIManager, forward HUD values to the main panel, run a 3-2-1
 * countdown, and play mask animations that hide themselves after timed coroutines. MainUIView_ and
 * MissionNotification_ are filled only by ShowMainUIPanel and by Start, so the methods that use
 * them need those to have run first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections;
using System;
using GameDef;
using ArabicSupport;

public class UIController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake and never cleared, so the most recently awakened instance wins.
    /// </summary>
    public static UIController Instance { get; private set; }

    private MainUIPanel MainUIView_;
    private NotificationPanel MissionNotification_;
    private ShopPanel ShopPanel_;

    private Animator MaskScreenAnim_;
    private Animator DungeonAnim_;
    private Text CountDownText_;
    private GlassEffect GlassEffect_;
    private Animator AlphaMaskAnim_;
    private UIDragScreen DragScreen_;

    private Coroutine _AlphaMaskAnimatorTask;

    void Awake()
    {
        // Each transform.Find path must match a child name exactly. A missing child returns null
        // and GetComponent then throws, which also skips the Instance assignment below.
        MaskScreenAnim_ = transform.Find("MaskScreen").GetComponent<Animator>();
        
        DungeonAnim_ = transform.Find("DungeonMask").GetComponent<Animator>();
        CountDownText_ = transform.Find("CountDownText").GetComponent<Text>();
        GlassEffect_ = transform.Find("MaskScreen/GlassImage").GetComponent<GlassEffect>();
        AlphaMaskAnim_ = transform.Find("AlphaMask").GetComponent<Animator>();
        DragScreen_ = transform.Find("DragScreen").GetComponent<UIDragScreen>();

        Instance = this;
    }

    /// <summary>
    /// Unity runs Start as a coroutine. Until the two-second wait ends, MissionNotification_ is
    /// null, so MessageBox and ShowNotDoneNotification would fail before then.
    /// </summary>
    IEnumerator Start()
    {
        yield return new WaitForSeconds(2f);
        MissionNotification_ = UIManager.Instance.ShowPanel<NotificationPanel>();
    }

    /// <summary>
    /// Shows "3", "2", "1" one second apart, about three seconds in all. It then hides the text,
    /// runs onFinished, and shows the main panel in that order.
    /// </summary>
    IEnumerator DoCountDown(Action onFinished)
    {
        CountDownText_.gameObject.SetActive(true);

        CountDownText_.text = "3";
        yield return new WaitForSeconds(1f);
        CountDownText_.text = "2";
        yield return new WaitForSeconds(1f);
        CountDownText_.text = "1";
        yield return new WaitForSeconds(1f);

        CountDownText_.gameObject.SetActive(false);

        if (onFinished != null)
        {
            onFinished();
        }

        // The returned panel is not stored, so MainUIView_ keeps whatever ShowMainUIPanel last
        // set.
        UIManager.Instance.ShowPanel<MainUIPanel>();
    }

    /// <summary>
    /// Only waits the given time before calling back. It does not track the animator's state.
    /// </summary>
    private IEnumerator PlayMaskScreenAnim(Action callback,float time)
    {
        yield return new WaitForSeconds(time);
        if (callback != null)
        {
            callback();
        }
    }
    public void SetDragScreenState(bool enable)
    {
        DragScreen_.gameObject.SetActive(enable);
    }

    public void CoundDown(Action onFinished)
    {
        StartCoroutine(DoCountDown(onFinished));
    }

    public void ShowMainUIPanel()
    {
        MainController.Instance.SetInputEnable(true);
        // The only place MainUIView_ is assigned. UpdateCountDown, UpdateEnergy, UpdateDist,
        // UpdatePercent, UpdateMainUICoin and SetGroupIndex all need this to have run first.
        MainUIView_ = UIManager.Instance.ShowPanel<MainUIPanel>();
    }

    public void MessageBox(string text)
    {
        MissionNotification_.MessageBox(text);
    }

    public void UpdateCountDown(int value)
    {
        MainUIView_.UpdateCountDown(value);
    }

    public void ShowShopPanel()
    {
        ShopPanel_ = UIManager.Instance.ShowPanel<ShopPanel>();
    }

    

    /// <summary>
    /// Infinite mode with CanRevive set opens the revival panel and clears the flag, so a second
    /// crash goes to the finish path. Infinite mode without a revive hides the main UI and defers
    /// to MainController. Every other mode opens FinishPanel.
    /// </summary>
    public void ShowCrashScreen()
    {
        bool showFinishPanel = false;
        if (GameModeManager.GameModeType == GameDef.EGameModeType.Infinite)
        {
            if (MainController.Instance.CanRevive)
            {
                UIManager.Instance.ShowPanel<EndlessRevivalPanel>();
                MainController.Instance.CanRevive = false;
            }
            else
            {
                showFinishPanel = true;
            }
        }
        else
        {
            showFinishPanel = true;
        }

        if (showFinishPanel)
        {

            if (GameModeManager.GameModeType != EGameModeType.Infinite)
            {
                UIManager.Instance.ShowPanel<FinishPanel>();
            }
            else
            {
                MainUIView_.gameObject.SetActive(false);
                MainController.Instance.ShowMesstionPanel();
            }
        }
    }

    public void UpdateMainUIEnergy(int value)
    {
        MainUIView_.UpdateEnergy(value);
    }

    public void EnterDungeon()
    {
        DungeonAnim_.gameObject.SetActive(true);
        DungeonAnim_.Play("DungeonMask");

        StartCoroutine(FunctionLibrary.CallWithDelay(() =>
        {
            DungeonAnim_.gameObject.SetActive(false);
        }, 3));
    }

    /// <summary>
    /// action is invoked with no null check, so passing null throws when the delay ends.
    /// </summary>
    public void EnterDungeon(System.Action action)
    {
        DungeonAnim_.gameObject.SetActive(true);
        DungeonAnim_.Play("DungeonMask");

        StartCoroutine(FunctionLibrary.CallWithDelay(() =>
        {
            DungeonAnim_.gameObject.SetActive(false);
            action();
        }, 3));
    }

    public void ExitDungeon(System.Action action)
    {
        DungeonAnim_.gameObject.SetActive(true);
        DungeonAnim_.Play("DungeonMask");

        StartCoroutine(FunctionLibrary.CallWithDelay(() =>
        {
            DungeonAnim_.gameObject.SetActive(false);
            action();
        }, 3));
    }

    public void SetGroupIndex(string name)
    {
        MainUIView_.SetGroupIndex(name);
    }

    public void ShowNotDoneNotification()
    {
        MessageBox("该功能未开放");
    }

    /// <summary>
    /// Plays "close", switches to "open" after 1f, then hides the mask 1.15f later. These
    /// coroutines are not stored, so SetWatchAltarStatueMask cannot cancel them.
    /// </summary>
    public void ShowAlphaMask()
    {
        AlphaMaskAnim_.gameObject.SetActive(true);
        AlphaMaskAnim_.Play("close");

        StartCoroutine(Utility.DelayToExcute(1f, () =>
        {
            AlphaMaskAnim_.Play("open");
            StartCoroutine(Utility.DelayToExcute(1.15f, () =>
            {
                AlphaMaskAnim_.gameObject.SetActive(false);
            }));
        }));
    }

    public void SetWatchAltarStatueMask(bool isWathcingAltar)
    {
        // Cancels a pending hide so that a close request right after an open is not undone when
        // the earlier timer fires.
        if (_AlphaMaskAnimatorTask != null)
        {
            StopCoroutine(_AlphaMaskAnimatorTask);
            _AlphaMaskAnimatorTask = null;
        }
        
        AlphaMaskAnim_.gameObject.SetActive(true);

        if (isWathcingAltar)
        {
            AlphaMaskAnim_.Play("close");
        }
        else
        {
            AlphaMaskAnim_.Play("open");
           
            // The handle is kept so a later call can stop this hide before it runs.
            _AlphaMaskAnimatorTask = StartCoroutine(Utility.DelayToExcute(2f, () =>
            {
                AlphaMaskAnim_.gameObject.SetActive(false);
                _AlphaMaskAnimatorTask = null;
            }));
        }
    }

    /// <summary>
    /// Showing starts the overlay only from the "Overlay Hidden" state, so repeated true calls do
    /// not restart it. Hiding clears Visible but leaves the object active.
    /// </summary>
    public void SetMaskScreenState(bool state, Action OnTweenFinished = null)
    {
        if (state)
        {
            if (!MaskScreenAnim_.gameObject.activeInHierarchy)
            {
                MaskScreenAnim_.gameObject.SetActive(true);
            }
            if (MaskScreenAnim_.GetCurrentAnimatorStateInfo(0).IsName("Overlay Hidden"))
            {
                MaskScreenAnim_.SetBool("Visible", state);
                GlassEffect_.gameObject.SetActive(true);
                GlassEffect_.GlassGradient(true);
            }
        }
        else
        {
            if (MaskScreenAnim_.gameObject.activeInHierarchy)
            {
                MaskScreenAnim_.SetBool("Visible", state);
                GlassEffect_.GlassGradient(false);
            }
        }
        
        if (OnTweenFinished != null)
        {
            // The callback fires 0.1f later whether or not the state above changed anything.
            StartCoroutine(PlayMaskScreenAnim(OnTweenFinished, 0.1f));
        }
    }

    public void UpdateDist(int value)
    {
        MainUIView_.UpdateDist(value);
    }

    public void UpdatePercent(int value)
    {
        MainUIView_.UpdatePercent(value);
    }

    public void UpdateMainUICoin(int value)
    {
        MainUIView_.UpdateCoin(value);
    }

    public void UpdateShopPanelCoin(int value)
    {
    }
}
