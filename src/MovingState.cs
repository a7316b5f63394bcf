/// <summary>
/// Vertical movement state: idle, moving up or moving down.
/// </summary>
public enum MovingState
{
    Idle,
    MovingUp,
    MovingDown
}
