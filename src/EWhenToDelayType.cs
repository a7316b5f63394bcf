/// <summary>
/// Points in a flow at which a delay may be applied.
/// </summary>
public enum EWhenToDelayType
{
    AtTheBeginning,
    At1stAction,
    After1stAction,
    AfterMainFunc
}
