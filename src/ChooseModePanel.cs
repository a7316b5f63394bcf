/*
 * Menu for picking a game mode. OnShow resets the camera, disables screen dragging and the play
 * button, and fills each mode's best-record text from PlayerSys. Level mode records itself in
 * LastPlayMode and opens ChooseLevelPanel. Endless mode enters through GameModeManager and enables
 * revival. Sprint mode only shows a not-done notification. The back button returns to
 * GameReadyPanel.
 */
using UnityEngine;

using UnityEngine.UI;

public class ChooseModePanel : UIPanelBehaviour
{
    Text SprintText_, LevelText_, EndlessText_;

    protected override void OnAwake()
    {
        base.OnAwake();
        UIHelper.AddButtonListener(transform, "BackButton", OnBackClick);
        UIHelper.AddButtonListener(transform, "Endless", OnInfModeClick);
        UIHelper.AddButtonListener(transform, "Sprint", OnSprintModeClick);
        UIHelper.AddButtonListener(transform, "Dramatic", OnLevelModeClick);

        SprintText_ = transform.Find("DescriptionPanel/Sprint/Best/Text").GetComponent<Text>();
        LevelText_ = transform.Find("DescriptionPanel/Dramatic/Best/Text").GetComponent<Text>();
        EndlessText_ = transform.Find("DescriptionPanel/Endless/Best/Text").GetComponent<Text>();
    }

    void OnLevelModeClick()
    {
        MainController.LastPlayMode = GameDef.EGameModeType.Level;
        UIManager.Instance.ShowPanel<ChooseLevelPanel>();
    }

    void OnInfModeClick()
    {
        // This passes whenever UnlockedLevel is zero or more; otherwise localized message 102 is
        // shown.
        if (PlayerSys.UnlockedLevel >= 0)
        {
            GameModeManager.Instance.EnterEndless();
            // This is set after entering the mode, allowing the run to be revived.
            MainController.Instance.CanRevive = true;
        }
        else
        {
            UIController.Instance.MessageBox(LocalizationManager.Instance.GetCurLocal(102));
        }
    }

    void OnSprintModeClick()
    {
        UIController.Instance.ShowNotDoneNotification();
    }

    /// <summary>
    /// Clears the screen mask and restores the screen dragging and play button that OnShow disabled.
    /// </summary>
    void OnBackClick()
    {
        UIController.Instance.SetMaskScreenState(false);
        UIController.Instance.SetDragScreenState(true);
        MainController.Instance.SetGameReadyPlayButtonState(true);
        UIManager.Instance.ShowPanel<GameReadyPanel>();
    }

    protected override void OnShow(params object[] args)
    {
        base.OnShow();
        MainController.Instance.SetCameraPosZero();
        UIController.Instance.SetDragScreenState(false);

        MainController.Instance.SetGameReadyPlayButtonState(false);
        // The localized prefix is joined with the unlocked level count.
        LevelText_.text = LocalizationManager.Instance.GetCurLocal(107)
                + (PlayerSys.UnlockedLevel);
        // Sprint and Endless share the same prefix (108) and suffix (117) around their best grade.
        SprintText_.text = LocalizationManager.Instance.GetCurLocal(108)
                + PlayerSys.GetSprintBestGrade()
                + LocalizationManager.Instance.GetCurLocal(117);

        EndlessText_.text = LocalizationManager.Instance.GetCurLocal(108)
                + PlayerSys.GetEndlessBestGrade()
                + LocalizationManager.Instance.GetCurLocal(117);
    }
}
