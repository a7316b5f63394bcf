/// <summary>
/// Shows a static panel whose back button returns to GameReadyPanel; the game-ready play button is
/// disabled while this panel is shown and enabled again on leaving it.
/// </summary>
public class AuthorPanel : UIPanelBehaviour
{
    protected override void OnAwake()
    {
        base.OnAwake();
        UIHelper.AddButtonListener(transform, "Back Button", OnBackClick);

    }

    protected override void OnShow(params object[] args)
    {
        base.OnShow(args);
        MainController.Instance.SetGameReadyPlayButtonState(false);
    }

    void OnBackClick()
    {
        UIManager.Instance.ShowPanel<GameReadyPanel>();
        MainController.Instance.SetGameReadyPlayButtonState(true);
    }
}
