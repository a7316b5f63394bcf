/*
 * Endless scene that adds big-gold pickups to the base scene and updates its item layer every
 * frame.
 */
using UnityEngine;

public class InfiniteScene : BaseScene
{
    BigGoldManager _BigGoldManager;

    public override void Active ()
    {
    }

    /// <summary>
    /// The obstacle layer is set up before base.Enable, which pauses it; IsMultiBg_ true gives a
    /// random background id.
    /// </summary>
    public override void Enable ()
    {
        this.ObstacleLayerInst = this.transform.Find("LayerMoving/Groups").gameObject.AddComponent<InfiniteObstacleLayer>();
        this._BigGoldManager = this.transform.FindChild("LayerMoving/GoldIcon").GetComponent<BigGoldManager>();
        this.ObstacleLayerInst.Enable();
        this.IsMultiBg_ = true;
        base.Enable ();
        this.ItemLayerInst.EnableSpawning(true);
        this._BigGoldManager.Enable();
        this._BigGoldManager.EnableSpawning(true);
    }

    public override void StartGenerate()
    {
        base.StartGenerate();
        this._BigGoldManager.StartGenerating();
    }

    public override void UpdateMoving()
    {
        base.UpdateMoving();
        this.ItemLayerInst.UpdatePerFrame();
        this._BigGoldManager.UpdatePerFrame();
    }

    public override void Reset()
    {
        // Keeps multi-background mode after the base reset.
        base.Reset();
        this.IsMultiBg_ = true;
    }
}
