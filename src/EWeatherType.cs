/// <summary>
/// Weather kinds with explicit values; None is zero, others count from one.
/// </summary>
public enum EWeatherType
{
    None = 0,
    SunnyDay = 1,
    RainyDay = 2,
    WindDay = 3
}
