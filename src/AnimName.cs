/// <summary>
/// Holds the DungeonMask animation name as a shared string constant.
/// </summary>
public static class AnimName
{
    public const string DungeonMask = "DungeonMask";
}
