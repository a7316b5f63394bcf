/// <summary>
/// Holds the Visible animator condition name as a shared string constant.
/// </summary>
public static class AnimConditionName
{
    public const string Visible = "Visible";
}
