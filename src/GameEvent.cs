/// <summary>
/// Holds string event keys grouped by subsystem in nested static classes, and each value equals its
/// field name; some are passed to EventDispatcher.TriggerEvent by RuneManager and RunePanelCtrl.
/// The fields are static but not readonly.
/// </summary>
public static class GameEvent
{
    public static class RuneSystem
    {
        public static string OnPickRune = "OnPickRune";
        public static string OnRuneGroupCombineEnd = "OnRuneGroupCombineEnd";
        public static string OnGroupIDChanged = "OnGroupIDChanged";
        public static string OnRunePanelInit = "OnRunePanelInit";
    }

    public static class LevelSystem
    {
        public static string EnterCoinDungeon = "EnterCoinDungeon";
    }

    public static class ViewEvent
    {
        public static string GameReadyBtnEnable = "GameReadyBtnEnable";
        public static string GameReadyPanelShow = "GameReadyPanelShow";
        /// <summary>
        /// Raised by RuneManager.PickupRune with the rune, only when that rune first enters the
        /// current set.
        /// </summary>
        public static string OnPickRuneView = "OnPickRuneView";
        public static string OnPickRuneGroupView = "OnPickRuneGroupView";
        public static string OnEndRuneGroupView = "OnEndRuneGroupView";
        public static string OnPlayUpGrade = "OnPlayUpGrade";
    }

    public static class LoginAnimatorEvent
    {
        public static string ShowLoginAnimator = "ShowLoginAnimator";
        public static string DisableLoginAnimator = "DisableLoginAnimator";
    }
}
