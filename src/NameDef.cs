/// <summary>
/// Object names used for lookups; the two group names are Elf and Elf_2, the same strings TagDef
/// uses.
/// </summary>
public static class NameDef
{
    public const string SpoutWater = "SpoutWater";
    public const string Torpedo = "Torpedo";
    public const string Group = "Group";
    public const string Coin = "Coin";
    public const string Portal = "Portal";
    public const string JusticeGroup = "Elf";
    public const string EvilGroup = "Elf_2";
}
