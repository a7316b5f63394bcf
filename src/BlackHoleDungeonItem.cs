using UnityEngine;

/// <summary>
/// Only marks the item as in use; it has no timer and no effect here.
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
    }

    public override void Reset()
    {
        IsUsing = false;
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
