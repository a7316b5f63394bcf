/// <summary>
/// Spacing values keyed by button count; three buttons get wider spacing.
/// </summary>
public static class Def
{
    public const int SpacingFor4Button = 30;
    public const int SpacingFor3Button = 40;
}
