/*
 * Player state for death: entering reports the death to the main controller, and each frame it
 * keeps updating the current scene.
 */
using UnityEngine;

/// <summary>
/// 死的状态
/// </summary>
public class DieState : State<Player>
{
    public static readonly DieState Instance = new DieState();

    public override void Enter(Player entity)
    {
        MainController.Instance.OnPlayerDie();
    }

    public override void Execute(Player entity)
    {
        GameModeManager.CurrScene.UpdatePerFrame();
    }

    public override void Exit(Player entity)
    {
        
    }
}
