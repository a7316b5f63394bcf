/*
 * A sonic blast that, when activated, makes the player invincible, shows the blast entity and
 * sweeps it from startPosition to endPosition over time seconds. While it moves, scene colliders
 * are re-enabled every 0.1 seconds. Each Obstacle-tagged collider it touches gets an explosion, is
 * hidden and is counted toward mission stats. At the end, every obstacle sibling of the last
 * non-Torpedo obstacle hit is hidden too, then Reset returns the entity to the start and hides it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SonicBlastItem : BaseItem {

    public Vector2 startPosition;
    public Vector2 endPosition;
    public float time;

    private Transform LastObstacle_;

    public override GameDef.EItemType ItemType
    {
        get { return GameDef.EItemType.SonicBlast; }
    }

    protected override void Start()
    {
        ItemEntity.SetActive(false);

        base.Start();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Obstacle"))
        {
            Vector2 position = other.transform.position;
            GameModeManager.CurrScene.AddExplosionParticle(ref position);
            other.gameObject.SetActive(false);
            if (other.name != "Torpedo")
            {
                // Torpedo hits are counted but do not pick the group cleared at the end.
                LastObstacle_ = other.transform;
            }
            RecordMissionHandle(other.name);
        }
    }


    private void RecordMissionHandle(string name)
    {
        {
            CompleteMissionData completeMissionData = MainController.Instance.MyPlayer.CurMissionDataProcess;
            completeMissionData.DestroyObstacle++;

            // Every obstacle raises DestroyObstacle; these names also raise a category counter.
            if (name == "DevilNut" || name == "DevilVine" ||
                name == "MineChain" || name == "Chain")
            {
                completeMissionData.DestroyEvilObstacle++;
            }

            if (name == "Fire")
            {
                completeMissionData.DestroyIrrlicht++;
            }

            if (name == "Torpedo")
            {
                completeMissionData.DestroyGhost++;
            }
        }
    }

    public override void Reset()
    {
        IsUsing = false;
        CancelInvoke();
        // The coroutine was started by its name string, which is what lets it be stopped by name
        // here.
        StopCoroutine("Move");
        ItemEntity.transform.position = startPosition;
        ItemEntity.SetActive(false);
    }

    public void SetPauseState(bool state)
    {
        Paused = state;
    }

    IEnumerator Move()
    {
        float i = 0;
        // Progress i advances by deltaTime / time; with time 2, i reaches 1 after 2 unpaused
        // seconds.
        float rate = 1.0f / time;
        float timer = 0f;
        while (i < 1.0f) { 
            if (!Paused)
            {
                i += Time.deltaTime * rate;
                timer += Time.deltaTime;
                if (timer >= 0.1f)
                {
                    GameModeManager.CurrScene.EnableAllColliders();
                    timer = 0f;
                }
                ItemEntity.transform.position = Vector3.Lerp(startPosition, endPosition, i);
            }
            yield return null;
        }
        MyDeactive();
    }


    public override void Active()
    {
        // A second activation while one is running is ignored.
        if (IsUsing)
        {
            return;
        }
        IsUsing = true;
        AudioManager.Instance.PlayPowerupUsed();
        MainController.Instance.MyPlayer.SetInvincible();
        ItemEntity.SetActive(true);
        LastObstacle_ = null;

        GameModeManager.CurrScene.EnableAllColliders();

        StartCoroutine("Move");
    }

    public void MyDeactive()
    {
        // The Unity object test is false when LastObstacle_ is null or destroyed; iterating the
        // parent walks its direct children.
        if (LastObstacle_)
        {
            Transform parent = LastObstacle_.parent;
            foreach (Transform tran in parent)
            {
                if (tran.CompareTag("Obstacle"))
                {
                    tran.gameObject.SetActive(false);
                }
            }
        }

        Reset();
    }

    private void DoReset()
    {
    }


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
