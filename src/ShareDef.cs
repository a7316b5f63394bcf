/// <summary>
/// Share message texts; WinContent and EndlessContent each take one format argument, {0}, for the
/// level number or the distance.
/// </summary>
public static class ShareDef
{
    public const string WinContent = "I have unlocked the Level {0} in Fairy in Wonderland. Come on and play with me!";
    public const string LoseContent = "Fairy in Wonderland is awesome！！";
    public const string EndlessContent = "I have flied for {0}M in Fairy in Wonderland in endless mode. Come on and challenge me！";
}
