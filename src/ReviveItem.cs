/// <summary>
/// An item whose activation only asks the current scene to use SonicBlast; its reset, deactivation
/// and dungeon hooks do nothing.
/// </summary>
public class ReviveItem : BaseItem
{
    public override GameDef.EItemType ItemType
    {
        get { return GameDef.EItemType.Revive; }
    }

    public override void Active()
    {
        GameModeManager.CurrScene.UseItem(GameDef.EItemType.SonicBlast);
    }

    public override void Reset()
    {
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
