using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The title menu: mode choice, missions, credits and the rune panel. Its buttons follow
/// GameReadyBtnEnable, and GameReadyPanelShow shows or hides it. It is in the scene from the
/// start, hidden, so that it hears those events before it is first shown.
/// </summary>
public class GameReadyPanel : UIPanelBehaviour
{
    private List<Button> Buttons_ = new List<Button>();

    protected override void OnAwake()
    {
        base.OnAwake();
        Buttons_.Add(UIHelper.AddButtonListener(transform, "ModeButton", OnModeClick));
        Buttons_.Add(UIHelper.AddButtonListener(transform, "MissionButton", OnMissionClick));
        Buttons_.Add(UIHelper.AddButtonListener(transform, "AuthorButton", OnAuthorClick));
        Buttons_.Add(UIHelper.AddButtonListener(transform, "RuneButton", OnRuneClick));

        EventDispatcher.RegEventListener<bool>(GameEvent.ViewEvent.GameReadyBtnEnable, SetButtonsEnable);
        EventDispatcher.RegEventListener<bool>(GameEvent.ViewEvent.GameReadyPanelShow, OnPanelShow);
        gameObject.SetActive(false);
    }

    void SetButtonsEnable(bool state)
    {
        for (int i = 0; i < Buttons_.Count; i++)
        {
            Buttons_[i].interactable = state;
        }
    }

    void OnPanelShow(bool show)
    {
        if (show)
        {
            UIManager.Instance.ShowPanel<GameReadyPanel>();
        }
        else
        {
            UIManager.Instance.ClosePanel<GameReadyPanel>(true);
        }
    }

    void OnModeClick()
    {
        UIController.Instance.SetMaskScreenState(true);
        UIManager.Instance.ShowPanel<ChooseModePanel>();
    }

    void OnMissionClick()
    {
        UIController.Instance.SetMaskScreenState(true);
        UIManager.Instance.ShowPanel<MissionPanel>();
    }

    void OnAuthorClick()
    {
        UIManager.Instance.ShowPanel<AuthorPanel>();
    }

    void OnRuneClick()
    {
        UIController.Instance.SetMaskScreenState(true);
        RunePanelCtrl.Instance.OpenRunePanel();
    }
}
