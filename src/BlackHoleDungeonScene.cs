/*
 * Dungeon scene with black-hole obstacles that is built inactive and then started or stopped
 * through EnableScene and DisableScene.
 */
using UnityEngine;

public class BlackHoleDungeonScene : DungeonScene
{
    public override void Enable ()
    {
        this.ObstacleLayerInst =  this.transform.Find("LayerMoving/Groups").gameObject.AddComponent<BlackHoleObstacleLayer>();
        this.ObstacleLayerInst.Enable();
        this.IsMultiBg_ = false;
        base.Enable ();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Unlike the BaseScene version, it neither clamps speed to MaxSpeed_ nor adds distance or
    /// mission progress; it only ramps speed and moves the layers.
    /// </summary>
    public override void UpdatePerFrame()
    {
        if(this.Paused || this.IsAlive == false)
            return;
        if(this.CanModifySpeed_ && this.SpeedMultiplier < MaxSpeed_)
            this.SpeedMultiplier += this.SpeedIncreaseRate * Time.deltaTime;

        this.UpdateMoving();
    }

    public override void DisableScene()
    {
        this.StopGeneration();
    }

    public override void EnableScene()
    {
        this.StartGenerate();
    }

    public override void Active ()
    {
    }


}
