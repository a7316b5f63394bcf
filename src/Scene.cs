/// <summary>
/// Scene ids for the infinite and sprint modes, 100 and 200.
/// </summary>
public static class Scene
{
    public const int Infinite = 100;
    public const int Sprint = 200;
}
