/*
 * Base for game modes. It holds the scene the mode is running now and finds the GameModeManager on
 * its own GameObject the first time the GameModeMgr property is read.
 */
using UnityEngine;

public abstract class BaseGameMode : BaseMonoBehaviour
{
    //----------------------------------------------------//
    private GameModeManager GameModeMgr_;

    [System.NonSerialized]
    public BaseScene CurrScene;

    //----------------------------------------------------//
    public GameModeManager GameModeMgr
    {
        get
        {
            // The lookup repeats on any read while the cached reference is null.
            if (null == GameModeMgr_)
                GameModeMgr_ = GetComponent<GameModeManager>();
            return GameModeMgr_;
        }
    }
    public abstract GameDef.EGameModeType GameModeType { get; }

    public abstract void Disable();
}
