/// <summary>
/// Three ordered stages of game readiness: Begin, Middle and End.
/// </summary>
public enum EGameReadyState
{
    Begin,
    Middle,
    End
}
