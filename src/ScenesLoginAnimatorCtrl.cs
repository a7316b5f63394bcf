internal class ScenesLoginAnimatorCtrl : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject LoginAnimation;
    public UnityEngine.GameObject Fairy_Login;
    /// <summary>
    /// Registered in Awake, so events arrive even while the component is disabled.
    /// </summary>
    private void Awake() {
        this.RegisterEvent();
    }
    private void RegisterEvent() {
        EventDispatcher.RegEventListener(GameEvent.LoginAnimatorEvent.ShowLoginAnimator, new System.Action(this.ShowAnimator));
        EventDispatcher.RegEventListener(GameEvent.LoginAnimatorEvent.DisableLoginAnimator, new System.Action(this.DisableAnimator));
    }
    private void OnDestroy() {
        this.UnRegisterEvent();
    }
    private void UnRegisterEvent() {
        // Unregistering with a new delegate instance relies on delegate equality by target and
        // method, so it matches the one added in RegisterEvent; without this the dispatcher would
        // keep calling a destroyed component.
        EventDispatcher.UnRegEventListener(GameEvent.LoginAnimatorEvent.ShowLoginAnimator, new System.Action(this.ShowAnimator));
        EventDispatcher.UnRegEventListener(GameEvent.LoginAnimatorEvent.DisableLoginAnimator, new System.Action(this.DisableAnimator));
    }
    private void ShowAnimator() {
        // Either reference may be left unassigned in the Inspector; each is toggled independently.
        if (LoginAnimation != null) {
            LoginAnimation.gameObject.SetActive(true);
        }
        if (Fairy_Login != null) {
            Fairy_Login.gameObject.SetActive(true);
        }
    }
    private void DisableAnimator() {
        if (LoginAnimation != null) {
            LoginAnimation.gameObject.SetActive(false);
        }
        if (Fairy_Login != null) {
            Fairy_Login.gameObject.SetActive(false);
        }
    }
}
