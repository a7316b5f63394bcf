/*
 * Gives the player a shield. Activation swaps the player's box body collider for its circle
 * collider, scales the Shield child to full size over 0.25 s and plays the shield sound. Reset and
 * Deactive stop coroutines, swap the colliders back, shrink the shield to zero and call
 * SetInvincible on the player. Pause stops running coroutines, which halts a scale still in
 * progress.
 */
using UnityEngine;

public class RuneShieldItem : BaseItem
{
    public override GameDef.EItemType ItemType
    {
        get { return GameDef.EItemType.ShieldEffect; }
    }

    private BoxCollider2D NormalCollider_;
    private CircleCollider2D ShieldCollider_;
    private Transform Shield_;

    protected override void Start()
    {
        var player = MainController.Instance.MyPlayer.transform;
        NormalCollider_ = player.Find("BodyCollider").GetComponent<BoxCollider2D>();
        ShieldCollider_ = player.GetComponent<CircleCollider2D>();
        Shield_ = player.Find("Shield");
        IsUsing = false;
        base.Start();
    }

    public void DoActive()
    {
        IsUsing = true;

        NormalCollider_.enabled = false;
        ShieldCollider_.enabled = true;

        StartCoroutine(FunctionLibrary.ScaleTo(Shield_, Vector2.one, 0.25f));
        AudioManager.Instance.PlayShield();
    }

    public override void Active()
    {
        if (IsUsing)
        {
            return;
        }

        DoActive();
    }

    /// <summary>
    /// Runs the callback whether or not the shield was already up, while the parameterless Active
    /// simply returns early.
    /// </summary>
    public override void Active(System.Action callback)
    {
        if (!IsUsing)
        {
            DoActive();
        }
        if (callback != null)
        {
            callback();
        }
    }

    private void DoReset()
    {
        // Stopping first keeps a grow animation from running alongside the shrink started below.
        StopAllCoroutines();

        NormalCollider_.enabled = true;
        ShieldCollider_.enabled = false;

        StartCoroutine(FunctionLibrary.ScaleTo(Shield_, Vector2.zero, 0.25f));
        IsUsing = false;
        MainController.Instance.MyPlayer.SetInvincible();

        Debugger.Log("重置护盾道具", DebugType.Debug);
    }

    public override void Deactive()
    {
        DoReset();
    }

    public override void Reset()
    {
        DoReset();
    }

    public override void OnEnterDungeon()
    {
    }

    public override void OnExitDungeon()
    {
    }

    public override void Pause()
    {
        StopAllCoroutines();
    }

    public override void Resume()
    {
        if (!IsUsing)
        {
            return;
        }
    }
}
