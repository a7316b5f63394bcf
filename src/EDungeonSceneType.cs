/// <summary>
/// Dungeon scene kinds with explicit ids; None is -1, others are hundreds.
/// </summary>
public enum EDungeonSceneType
{
    None = -1,
    UpsideDown = 300,
    BlackHole = 400
}
