/// <summary>
/// Tag strings for game objects. Group maps to Obstacles, and the two elf groups map to Elf and
/// Elf_2, the same strings NameDef uses for their names.
/// </summary>
public static class TagDef
{
    public const string Obstacle = "Obstacle";
    public const string Coin = "Coin";
    public const string Energy = "Energy";
    public const string Torpedo = "Torpedo";
    public const string Powerup = "Powerup";
    public const string Player = "Player";
    public const string CanvasPanel = "Canvas-Panel";
    public const string Group = "Obstacles";
    public const string Portal = "Portal";
    public const string BigGold = "BigGold";
    public const string JusticeGroup = "Elf";
    public const string EvilGroup = "Elf_2";
}
