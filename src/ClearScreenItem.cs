/*
 * Sweeps a screen-clearing object across the scene. Active makes the player invincible, shows the
 * item and its light, and starts Move, which lerps the item from startPosition to endPosition over
 * `time` seconds of unpaused play. Each Obstacle-tagged collider it touches is hidden behind an
 * explosion particle. When the sweep ends, MyDeactive also hides the obstacles that share a parent
 * with the last one hit, and Reset returns the item to its start.
 */
using System.Collections;

using UnityEngine;

public class ClearScreenItem : BaseItem
{
    public override GameDef.EItemType ItemType
    {
        get { return GameDef.EItemType.ClearScreenEffect; }
    }

    public Vector2 startPosition;
    public Vector2 endPosition;
    public float time;
    /// <summary>
    /// Last non-Torpedo obstacle hit during the current sweep. It is cleared on each Active, so
    /// MyDeactive only clears the group of an obstacle hit in this sweep.
    /// </summary>
    private Transform LastObstacle_;

    private Transform LightAvatar_;
    protected override void Start()
    {
        ItemEntity.SetActive(false);
        base.Start();
        LightAvatar_ = transform.FindChild("Light_Avatar");
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Obstacle"))
        {
            var tempPos = (Vector2)other.transform.position;
            GameModeManager.CurrScene.AddExplosionParticle(ref tempPos);

            other.gameObject.SetActive(false);
            if (other.name != "Torpedo")
            {
                LastObstacle_ = other.transform;
            }
        }
    }

    // 重置道具状态
    public override void Reset()
    {
        LightAvatar_.gameObject.SetActive(false);
        IsUsing = false;
        CancelInvoke();
        StopCoroutine("Move");
        ItemEntity.transform.position = startPosition;
        ItemEntity.SetActive(false);
    }

    // 修改暂停状态
    public void SetPauseState(bool state)
    {
        Paused = state;
    }

    private IEnumerator Move()
    {
        var i = 0.0f;
        // Progress per second. With time 2, rate is 0.5, so i reaches 1 after two unpaused
        // seconds.
        var rate = 1f / time;
        var timer = 0f;

        while (i < 1)
        {
            if (!Paused)
            {
                i += Time.deltaTime * rate;
                timer += Time.deltaTime;
                // Re-enables the scene's colliders once per 0.1 s of unpaused time rather than on
                // every frame.
                if (timer >= 0.1f)
                {
                    GameModeManager.CurrScene.EnableAllColliders();
                    timer = 0;
                }
                ItemEntity.transform.position = Vector2.Lerp(startPosition, endPosition, i);
            }
            yield return null;
        }
        MyDeactive();
    }

    // 激活
    public override void Active()
    {
        if (IsUsing)
        {
            return;
        }
        IsUsing = true;
        MainController.Instance.MyPlayer.SetInvincible();

        ItemEntity.SetActive(true);
        LightAvatar_.gameObject.SetActive(true);
        LastObstacle_ = null;
        GameModeManager.CurrScene.EnableAllColliders();
        StartCoroutine("Move");
    }

    public void MyDeactive()
    {
        if (LastObstacle_)
        {
            var lastPar = LastObstacle_.parent;

            foreach (Transform obj in lastPar)
            {
                if (obj.CompareTag("Obstacle"))
                {
                    obj.gameObject.SetActive(false);
                }
            }
        }

        Reset();
    }

    private void DoReset()
    {
    }

    // 将道具置为反激活状态
    public override void Deactive()
    {
        Reset();
    }

    public override void OnEnterDungeon()
    {
    }

    public override void OnExitDungeon()
    {
    }
}
