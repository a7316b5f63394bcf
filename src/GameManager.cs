using UnityEngine;

/// <summary>
/// The boot object. Its Awake runs before every other script's Start: the UI rules
/// (Config/Global.xml), the save file and the player's record load there, then the game data
/// (config.bytes) starts loading.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance { get; private set; }

    /// <summary>
    /// Whether the HUD's pause button may open the pause panel.
    /// </summary>
    public static bool CanPause;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);

        GlobalConfig.LoadXml();
        ArchiveManager.Instance.InitArchiveSystem();
        PlayerSys.LoadArchive();
        GlobalConfig.LoadProtoBuffer();
    }
}
