/*
 * Level scene that attaches a level obstacle layer and uses the single configured background
 * before the shared BaseScene setup runs.
 */
using UnityEngine;

public class LevelScene : BaseScene
{
    public override void Enable ()
    {
        this.ObstacleLayerInst = this.transform.Find("LayerMoving/Groups").gameObject.AddComponent<LevelObstacleLayer>();
        this.ObstacleLayerInst.Enable();
        this.IsMultiBg_ = false;
        base.Enable ();
    }


    public override void Active ()
    {
    }
}
