/*
 * Base for scenes that are switched on and off through EnableScene and DisableScene.
 */
using UnityEngine;

public abstract class DungeonScene : BaseScene
{
    public abstract void EnableScene();
    public abstract void DisableScene();
}
