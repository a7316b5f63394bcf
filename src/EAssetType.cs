/// <summary>
/// Categories of loadable assets, from UI and models to scene layers.
/// </summary>
public enum EAssetType
{
    UI,
    Model,
    Audio,
    Effect,
    Group,
    Scene,
    Foreground,
    Background
}
