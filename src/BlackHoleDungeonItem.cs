using UnityEngine;

/// <summary>
/// Enters the black-hole dungeon, as UpsideDownDungeonItem enters its own but with no camera flip.
/// The dungeon's obstacle layer resets the item once its groups have passed, which leaves it.
/// </summary>
public class BlackHoleDungeonItem : BaseItem
{
    public override GameDef.EItemType ItemType
    {
        get { return GameDef.EItemType.BlackHoleDungeon; }
    }

    public override void Active()
    {
        IsUsing = true;
        GameModeManager.Instance.EnterDungeonByType(EDungeonSceneType.BlackHole);
        UIController.Instance.EnterDungeon();
        StartCoroutine(FunctionLibrary.CallWithDelay(() => { MainController.Instance.MyPlayer.EnterDungeon(); }, 1f));
    }

    public override void Reset()
    {
        IsUsing = false;
        GameModeManager.Instance.ExitFromDungeon();
        UIController.Instance.EnterDungeon();
        StartCoroutine(FunctionLibrary.CallWithDelay(() => { MainController.Instance.MyPlayer.ExitDungeon(); }, 1f));
    }

    public override void Deactive()
    {
    }

    public override void OnEnterDungeon()
    {
    }

    public override void OnExitDungeon()
    {
    }
}
