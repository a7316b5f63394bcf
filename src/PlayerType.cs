/// <summary>
/// Two player kinds: Male or Ball.
/// </summary>
public enum PlayerType
{
    Male,
    Ball
}
