/*
 * A speed boost that runs for _DuraTime seconds of unpaused time. DoActive turns on the shield
 * item, the scene's extra speed, the front effect, invincibility and the coin-absorb collider,
 * then counts time until the duration is reached and calls Reset. Reset resets the shield if it
 * was not already in use and no shield effect remains; otherwise it fires a sonic blast and
 * invincibility. DoReset then turns everything off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpeedItem : BaseItem {

	public float ExtraSpeedFactor = 5f;
    public float ExtraSpeedLength = 5f;

    private float _DuraTime = 5f;

	private Transform ExtraSpeedFront_;
    private bool IsShieldUsing_;
    private float UsedLength_;

    public override GameDef.EItemType ItemType
	{
		get { return GameDef.EItemType.Speed; }
	}
	
	protected override void Start()
	{
        ExtraSpeedFront_ = MainController.Instance.MyPlayer.transform.Find("speedFront");
        IsUsing = false;
        ItemEntity.SetActive(false);

        base.Start();
    }

    public override void Active() {
        if(!IsUsing)
            StartCoroutine(DoActive(false));
    }

    public override void Active(float duraTime)
    {
        // DoActive runs to its first yield inside Active, so the new duration and zeroed length
        // apply from the next frame; if a boost is already running, this call restarts its count
        // with the new duration.
        Active();
        _DuraTime = duraTime;
        UsedLength_ = 0;
    }

	IEnumerator DoActive (bool isResume = false) {
        IsUsing = true;
        // Each boost counts its length from zero.
        UsedLength_ = 0;

        BaseItem item = Owner.GetItem(GameDef.EItemType.Shield);
        // Read before Active, so Reset knows whether the shield was on before the boost.
        IsShieldUsing_ = item.IsUsing;
        item.Active();



		GameModeManager.CurrScene.StartExtraSpeed(ExtraSpeedFactor);
        ExtraSpeedFront_.gameObject.SetActive(true);
		ItemEntity.SetActive(true);
        MainController.Instance.MyPlayer.SetInvincibleState(true);
        MainController.Instance.MyPlayer.SetAdsorbCoinCollider(true);

        while(UsedLength_ < _DuraTime)
        {
            if(!Paused)
                UsedLength_ += Time.deltaTime;
            yield return null;
        }

        Reset();
    }

    void DoReset()
    {
        // Stops DoActive, so Deactive mid-boost ends the count at once.
        StopAllCoroutines();
        MainController.Instance.MyPlayer.SetAdsorbCoinCollider(false);
        GameManager.CanPause = true;
        ExtraSpeedFront_.gameObject.SetActive(false);
        ItemEntity.SetActive(false);
        GameModeManager.CurrScene.EndExtraSpeed();
        IsShieldUsing_ = false;
        IsUsing = false;
    }

    public override void Deactive() {
        DoReset();
    }

	public override void Reset()
	{
        IsUsing = false;

        if (!IsShieldUsing_ && MainController.Instance.MyPlayer.ShieldEffectCount <= 0)
        {
            Owner.GetItem(GameDef.EItemType.Shield).Reset();
        }
        else
        {
            GameModeManager.CurrScene.UseItem(GameDef.EItemType.SonicBlast);
            MainController.Instance.MyPlayer.SetInvincible();
        }

        DoReset();
    }

    public override void OnEnterDungeon()
    {
    }

    public override void OnExitDungeon()
    {
    }
}
