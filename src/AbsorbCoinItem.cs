/*
 * Runs a coin-attraction effect. Active starts a coroutine that enables the player's coin-absorb
 * collider and the item visual. It then counts unpaused frame time until the duration is spent and
 * the current rune group, if there is one, no longer has AbsorbCoin set, and then calls Reset.
 * Activating while in use adds one more base duration. Entering a dungeon activates it for 999
 * seconds, and leaving a dungeon resets it.
 */
using System.Collections;

using UnityEngine;

public class AbsorbCoinItem : BaseItem
{
    public override GameDef.EItemType ItemType
    {
        get { return GameDef.EItemType.AbsorbCoinEffect; }
    }

    private float _OriginTime = 10;
    private float _DuraTime = 10;
    private float UsedLength_ = 0;

    public float ExtraSpeedFactor = 5;
    public float ExtraSpeedLength = 5;

    protected override void Start()
    {
        IsUsing = false;
        ItemEntity.SetActive(false);
        base.Start();
    }

    // 激活
    public override void Active()
    {
        if (!IsUsing)
        {
            _DuraTime = _OriginTime;
            StartCoroutine(DoActive());
        }
        else
        {
            _DuraTime += _OriginTime;
        }
    }

    public override void Active(float duraTime)
    {
        Active();
        // Replaces the duration that Active just set or extended; elapsed time is not cleared
        // here.
        _DuraTime = duraTime;
    }

    private IEnumerator DoActive(bool isResume = false)
    {
        IsUsing = true;
        ItemEntity.SetActive(true);

        MainController.Instance.MyPlayer.SetAdsorbCoinCollider(true);

        while ((UsedLength_ < _DuraTime) || (RuneManager.Instance.CurRuneGroup != null && RuneManager.Instance.CurRuneGroup.AbsorbCoin))
        {
            if (!Paused)
            {
                UsedLength_ += Time.deltaTime;
            }
            yield return null;
        }

        Reset();
    }

    private void DoReset()
    {
        StopAllCoroutines();
        MainController.Instance.MyPlayer.SetAdsorbCoinCollider(false);
        GameManager.CanPause = true;
        ItemEntity.SetActive(false);
        IsUsing = false;
        UsedLength_ = 0;
    }

    public override void Deactive()
    {
        DoReset();
    }

    public override void Reset()
    {
        IsUsing = false;
        DoReset();
    }

    public override void OnEnterDungeon()
    {
        Active(999);
    }

    public override void OnExitDungeon()
    {
        DoReset();
    }
}
