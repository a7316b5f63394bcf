/// <summary>
/// String constants naming two coroutines, so callers avoid repeating raw strings.
/// </summary>
public static class CoroutineName {
    public const string DoRevive = "DoRevive";
    public const string LighttingController = "LighttingController";
}
