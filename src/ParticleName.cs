/// <summary>
/// Particle effect names; several strings differ from their member names, for example
/// RuneStoneParticle is CoinParticle2, so code must use these constants rather than the member
/// names.
/// </summary>
public static class ParticleName
{
    public const string ExplosionParticle = "ExplosionParticle";
    public const string CoinParticle = "CoinParticle";
    public const string RuneStoneParticle = "CoinParticle2";
    public const string JusticeParticle = "Elf_collect";
    public const string EvilParticle = "Elf_2_collect";
    public const string BigGoldParticle = "BigGold";
    public const string CoinDouble = "DoubleScore";
}
