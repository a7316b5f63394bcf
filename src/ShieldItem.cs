/*
 * Gives the player a shield. Activation disables the box body collider, enables the circle
 * collider, scales the Shield child to full size over 0.25 s and plays the shield sound. Reset
 * calls SetInvincible on the player, restores the colliders and shrinks the shield to zero. Reset
 * and Pause cancel pending invokes but leave coroutines running.
 */
using UnityEngine;

public class ShieldItem : BaseItem
{
    public override GameDef.EItemType ItemType
    {
        get { return GameDef.EItemType.Shield; }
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
    /// The callback runs even when the shield was already active.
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
        CancelInvoke();
        MainController.Instance.MyPlayer.SetInvincible();
        NormalCollider_.enabled = true;
        ShieldCollider_.enabled = false;

        StartCoroutine(FunctionLibrary.ScaleTo(Shield_, Vector2.zero, 0.25f));
        IsUsing = false;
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
        CancelInvoke();
    }

    public override void Resume()
    {
        if (!IsUsing)
        {
            return;
        }
    }
}
