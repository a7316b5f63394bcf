/*
 * Runs a timed speed burst. Activation plays a sound and starts a coroutine that asks the scene to
 * speed up by ExtraSpeedFactor, shows the speedFront effect and item visual, and makes the player
 * invincible. It then counts unpaused frame time until the duration is used up. Activating again
 * while running adds another base duration. Reset ends the extra speed, hides the visuals and
 * calls SetInvincible on the player.
 */
using System.Collections;

using UnityEngine;

public class ShortSprintsItem : BaseItem
{
    public override GameDef.EItemType ItemType
    {
        get { return GameDef.EItemType.ShortSprintsEffect; }
    }

    private Transform ExtraSpeedFront_;

    private float _OriginTime = 5;
    private float _DuraTime = 5;

    private float UsedLength_ = 0;

    public float ExtraSpeedFactor = 5;
    public float ExtraSpeedLength = 5;

    protected override void Start()
    {
        var player = MainController.Instance.MyPlayer.transform;
        ExtraSpeedFront_ = player.Find("speedFront");
        IsUsing = false;
        ItemEntity.SetActive(false);
        base.Start();
    }

    // 激活
    public override void Active()
    {
        AudioManager.Instance.PlayMissionComplete();
        if (!IsUsing)
        {
            _DuraTime = _OriginTime;
            // Elapsed time restarts only on a fresh activation; an extension keeps it. With a 5 s
            // base and 3 s used, a second Active leaves 7 s to run.
            UsedLength_ = 0;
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
        // The given duration replaces the one Active set or extended.
        _DuraTime = duraTime;
    }

    private IEnumerator DoActive(bool isResume = false)
    {
        IsUsing = true;
        GameModeManager.CurrScene.StartExtraSpeed(ExtraSpeedFactor);
        ExtraSpeedFront_.gameObject.SetActive(true);
        ItemEntity.SetActive(true);

        MainController.Instance.MyPlayer.SetInvincibleState(true);

        while (UsedLength_ < _DuraTime)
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
        GameManager.CanPause = true;
        ExtraSpeedFront_.gameObject.SetActive(false);
        ItemEntity.SetActive(false);
        GameModeManager.CurrScene.EndExtraSpeed();
        IsUsing = false;
    }

    public override void Deactive()
    {
        DoReset();
    }

    public override void Reset()
    {
        IsUsing = false;
        ItemEntity.SetActive(false);
        MainController.Instance.MyPlayer.SetInvincible();

        // 停止计时器
        DoReset();
    }

    public override void OnEnterDungeon()
    {
    }

    public override void OnExitDungeon()
    {
    }
}
