/*
 * Plays the tap-through intro story shown before the login screen. OnAwake caches the caption and
 * the five actor images Actor0 to Actor4, hiding all of them. Start hides the game-ready panel and
 * sets the first caption by system language, and OnShow reveals Actor0. Each OnClick starts a Play
 * task for CurIndex unless a task is still running. Play swaps to the next actor and its localized
 * caption, or on index 5 restores the login screen and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class StoryPlayPanel : UIPanelBehaviour
{
    public Text _Content;
    public Image[] _ActorList = new Image[5];
    /// <summary>
    /// CurIndex starts at 1 because Actor0 is already visible after OnShow, so the first tap moves
    /// on to Actor1.
    /// </summary>
    private int CurIndex = 1;
    private Task _PlayTask;


    protected override void OnAwake()
    {
        _Content = transform.FindChild("Text").GetComponent<Text>();
        for (int i = 0; i < 5; i++)
        {
            _ActorList[i] = transform.FindChild("Actor/Actor" + i).GetComponent<Image>();
            _ActorList[i].gameObject.SetActive(false);
        }
    }

    void Start()
    {
        EventDispatcher.TriggerEvent(GameEvent.ViewEvent.GameReadyPanelShow, false);

        if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            _Content.text = "善良的精靈曾經安靜地生活在森林的深處";
        }
        else if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            _Content.text = "善良的精灵曾经安静地生活在森林的深处";
        }
        else
        {
            _Content.text = "The kindly fairies were live in the beautiful temple where are deep in the forest";
        }
    }

    protected override void OnShow(params object[] args)
    {
        _ActorList[0].gameObject.SetActive(true);
        MainController.Instance.CloseLogo();
    }

    public void OnClick()
    {
        // Taps are ignored while a Play task is running, so a transition cannot be skipped or
        // doubled.
        if (_PlayTask != null && _PlayTask.Running)
            return;

        _PlayTask = new Task(Play(CurIndex), true);
    }

    IEnumerator Play(int index)
    {
        // The first tap disables the login animator while the story plays.
        if (index == 1)
        {
            EventDispatcher.TriggerEvent(GameEvent.LoginAnimatorEvent.DisableLoginAnimator);
        }
        // By index 5, Actor1 to Actor4 have all been shown. The mask covers the switch back to the
        // game-ready login screen, then is lifted after the panel closes.
        if (index == 5)
        {
            UIController.Instance.SetWatchAltarStatueMask(true);
            yield return new WaitForSeconds(1.0f);
            MainController.Instance.ShowGameReadyLogin();
            UIManager.Instance.ClosePanel<StoryPlayPanel>(true);
            UIController.Instance.SetWatchAltarStatueMask(false);
            EventDispatcher.TriggerEvent(GameEvent.ViewEvent.GameReadyPanelShow, true);
            EventDispatcher.TriggerEvent(GameEvent.LoginAnimatorEvent.ShowLoginAnimator);
            yield break;
        }

        // The index moves on before the first wait, so the next tap advances even if this
        // coroutine is still running.
        CurIndex++;
        UIController.Instance.SetWatchAltarStatueMask(true);
        yield return new WaitForSeconds(0.7f);

        if (index != 0)
        {
            _ActorList[index-1].gameObject.SetActive(false);
        }
        // Caption IDs are offset by 3 from the actor index. For example, index 2 shows
        // localization ID 5 alongside Actor2.
        _Content.text = LocalizationManager.Instance.GetCurLocal(index + 3);
        _ActorList[index].gameObject.SetActive(true);
        UIController.Instance.SetWatchAltarStatueMask(false);
        // This trailing wait keeps the task running for 1.8 seconds, so taps are ignored while the
        // new caption settles.
        yield return new WaitForSeconds(1.8f);
    }
}
