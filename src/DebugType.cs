/// <summary>
/// Five severity levels for log messages, ordered from Debug to Fatal.
/// </summary>
public enum DebugType
{
    Debug,
    Info,
    Warn,
    Error,
    Fatal
}
