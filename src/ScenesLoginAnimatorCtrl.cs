/// <summary>
/// Shows or hides the login animation objects when login-animator events arrive. Both listeners are
/// registered in Awake and removed in OnDestroy. The show handler activates both objects and the
/// disable handler deactivates them, skipping any field left unassigned.
/// </summary>
internal class ScenesLoginAnimatorCtrl : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject LoginAnimation;
    public UnityEngine.GameObject Fairy_Login;
    private void Awake() {
        this.RegisterEvent();
    }
    private void RegisterEvent() {
        EventDispatcher.RegEventListener(GameEvent.LoginAnimatorEvent.ShowLoginAnimator, this.ShowAnimator);
        EventDispatcher.RegEventListener(GameEvent.LoginAnimatorEvent.DisableLoginAnimator, this.DisableAnimator);
    }
    /// <summary>
    /// Mirrors Awake: each event and handler pair registered there is removed here.
    /// </summary>
    private void OnDestroy() {
        this.UnRegisterEvent();
    }
    private void UnRegisterEvent() {
        EventDispatcher.UnRegEventListener(GameEvent.LoginAnimatorEvent.ShowLoginAnimator, this.ShowAnimator);
        EventDispatcher.UnRegEventListener(GameEvent.LoginAnimatorEvent.DisableLoginAnimator, this.DisableAnimator);
    }
    private void ShowAnimator() {
        // Either object may be left unassigned in the scene; null fields are skipped rather than
        // throwing.
        if (LoginAnimation != null) {
            LoginAnimation.SetActive(true);
        }
        if (Fairy_Login != null) {
            Fairy_Login.SetActive(true);
        }
    }
    private void DisableAnimator() {
        if (LoginAnimation != null) {
            LoginAnimation.SetActive(false);
        }
        if (Fairy_Login != null) {
            Fairy_Login.SetActive(false);
        }
    }
}
