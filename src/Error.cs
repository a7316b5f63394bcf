/// <summary>
/// Holds the shared message text used to report configuration errors.
/// </summary>
public static class Error
{
    public const string ConfigError = "config error";
}
