/*
 * Dungeon scene with upside-down obstacles, built inactive and then started or stopped through
 * EnableScene and DisableScene.
 */
using UnityEngine;

public class UpsideDownDungeonScene : DungeonScene
{
    public override void Enable ()
    {
        this.ObstacleLayerInst =  this.transform.Find("LayerMoving/Groups").gameObject.AddComponent<UpsideDownObstacleLayer>();
        this.ObstacleLayerInst.Enable();
        this.IsMultiBg_ = false;
        base.Enable ();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Ramps speed without the base clamp to MaxSpeed_ and moves the layers; no distance or mission
    /// progress is recorded here.
    /// </summary>
    public override void UpdatePerFrame()
    {
        if(this.Paused || this.IsAlive == false)
            return;
        if(this.CanModifySpeed_ && this.SpeedMultiplier < MaxSpeed_)
            this.SpeedMultiplier += this.SpeedIncreaseRate * Time.deltaTime;

        this.UpdateMoving();
    }
    
    public override void EnableScene()
    {
        this.StartGenerate();
    }

    public override void DisableScene()
    {
        this.StopGeneration();
    }

    public override void Active ()
    {
    }
}
