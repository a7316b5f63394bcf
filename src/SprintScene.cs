/*
 * Timed scene: StartGenerate starts a countdown from the configured sprint limit, and at zero
 * spawning stops and CompleteSprint is handed to the obstacle layer's WaitForAllGroupPassed.
 */
using UnityEngine;
using System.Collections;

public class SprintScene : BaseScene
{
    int SprintLimitTime_ = 0;
    float Timer_;
    int Count_;

    public override void UpdateMoving()
    {
        base.UpdateMoving();
        this.ItemLayerInst.UpdatePerFrame();
    }

    public override void Enable ()
    {
        this.ObstacleLayerInst = this.transform.Find("LayerMoving/Groups").gameObject.AddComponent<SprintObstacleLayer>();
        this.ObstacleLayerInst.Enable();
        this.IsMultiBg_ = true;
        base.Enable ();
        // The limit comes from the config of GameModeManager.CurrScene, not from this scene's own
        // SceneNo.
        this.SprintLimitTime_ = GlobalConfig.GetProtoSceneConfigBySceneNo(GameModeManager.CurrScene.SceneNo).SprintLimitTime;
    }

    public override void StartGenerate()
    {
        base.StartGenerate();
        this.Timer_ = 0f;
        this.Count_ = this.SprintLimitTime_;
        StartCoroutine(DoSprintCount());
    }

    /// <summary>
    /// Waits for the ready state to reach End, then lowers Count_ once per second of unpaused fixed
    /// time; the timer resets to 0 instead of subtracting 1, so any surplus is dropped. A limit of
    /// 30 shows 30 down to 0.
    /// </summary>
    IEnumerator DoSprintCount()
    {
        while(MainController.GameReadyState != EGameReadyState.End)
            yield return null;
        UIController.Instance.UpdateCountDown(this.Count_);
        while(this.Count_ > 0)
        {
            if(!this.Paused)
            {
                this.Timer_ += Time.fixedDeltaTime;
                if(this.Timer_ >= 1f)
                {
                    this.Timer_ = 0f;
                    this.Count_--;
                    UIController.Instance.UpdateCountDown(this.Count_);
                }
                yield return new WaitForFixedUpdate();
            }
            else
                yield return null;
        }
        StopSpawn();
        this.ObstacleLayerInst.WaitForAllGroupPassed(MainController.Instance.CompleteSprint);
    }

    public override void Reset()
    {
        base.Reset();
        UIController.Instance.UpdateCountDown(this.SprintLimitTime_);
        this.StopAllCoroutines();
    }

    public override void Active ()
    {
    }

}
