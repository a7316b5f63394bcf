/*
 * Pauses the running scene when shown and offers quit, restart and resume buttons; the spacing of
 * the button row depends on whether the game is in level mode.
 */
using UnityEngine;
using UnityEngine.UI;


public class PausePanel : UIPanelBehaviour
{
    private GridLayoutGroup Grid_;

    protected override void OnAwake()
    {
        base.OnAwake();

        Grid_ = transform.Find("ButtonGrid").GetComponent<GridLayoutGroup>();
        UIHelper.AddButtonListener(transform, "ButtonGrid/QuitButton", OnQuitClick);
        UIHelper.AddButtonListener(transform, "ButtonGrid/RestartButton", OnRestartClick);
        UIHelper.AddButtonListener(transform, "ButtonGrid/ResumeButton", OnResumeClick);
    }

    /// <summary>
    /// 退回到選關面板 for 關卡
    /// </summary>
    private void OnQuitToChooseLevel()
    {
        MainController.Instance.QuitToChooseLevel();
    }

    protected override void OnShow(params object[] args)
    {
        base.OnShow();
        GameManager.CanPause = true;

        FingerEffect.Instance.Open();
        bool isLevel = GameModeManager.GameModeType == GameDef.EGameModeType.Level;
        // Level mode uses the four-button spacing and other modes the three-button spacing; only
        // the x spacing changes.
        Grid_.spacing = new Vector2(isLevel ? Def.SpacingFor4Button : Def.SpacingFor3Button, Grid_.spacing.y); 
        GameModeManager.Instance.PauseScene();
    }

    private void OnQuitClick()
    {
        MainController.Instance.QuitToMain();
    }

    private void OnRestartClick()
    {
        MainController.Instance.Restart();
    }


    private void OnResumeClick()
    {
        // Resuming restarts the scene and closes the finger effect opened in OnShow.
        GameModeManager.Instance.ResumeScene();
        FingerEffect.Instance.Close();
    }
}
