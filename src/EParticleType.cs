/// <summary>
/// Kinds of particle effects, such as coin, explosion and group collection.
/// </summary>
public enum EParticleType
{
    Coin,
    Explosion,
    RuneStone,
    JuticeGroup,
    EvilGroup,
    BigGold,
    CoinDouble
}
