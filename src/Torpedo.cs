/*
 * Times and fires one projectile that crosses the screen from right to left. Active hides and
 * places the projectile, then starts a coroutine that counts Delay only while the scene is
 * unpaused. The warning indicator shows during the last IndicatorShowTime seconds, and then the
 * projectile appears and its sound plays. Until then IsWaiting_ keeps Update from moving it. After
 * that, Update slides it left at Speed, and past x = -12 it invokes OnPassed, deactivates the
 * whole object and restores the start position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// the mobile enemy
/// </summary>
public class Torpedo : MonoBehaviour
{
	private const float IndicatorPosX_ = 6.25f;
	private const float TorpedoPosX_ = 7.3f;

	public float IndicatorShowTime = 0.5f;
	public float Delay;
	public float Speed;

	private GameObject Indicator_;
	private GameObject TorpedoGo_;
	private bool IsWaiting_;

	public Action OnPassed; 

	private Vector3 TorpedoOriginPos_;

	void Awake()
	{
		this.Indicator_ = transform.Find("Indicator").gameObject;
		this.TorpedoGo_ = transform.Find("Torpedo").gameObject;

		this.Indicator_.SetActive(false);
		this.TorpedoGo_.SetActive(false);

		this.TorpedoOriginPos_ = this.TorpedoGo_.transform.position;
	}

	/// <param name="posY">Position y.</param>
	/// <param name="isRandom">If set to <c>true</c> is random.</param>
    public void Active(float posY, bool isRandom)
	{
		this.IsWaiting_ = true;
		this.TorpedoGo_.SetActive(false);
		this.TorpedoGo_.transform.position = Vector2.right * TorpedoPosX_ + 
			Vector2.up * (isRandom ? posY : this.TorpedoGo_.transform.position.y);

		StartCoroutine(this.DoActive(posY, isRandom));
	}

	private IEnumerator DoActive(float posY, bool isRandom)
	{		
		// With Delay 2 and IndicatorShowTime 0.5, the indicator appears once timer reaches 1.5. A
		// Delay under 0.5 shows it on the first tick.
		float indicatorDelay = Delay - this.IndicatorShowTime;
		bool indicatorShowed = false;

		this.Indicator_.transform.position = Vector2.right * IndicatorPosX_ + 
			Vector2.up * (isRandom ? posY : this.Indicator_.transform.position.y);

		float timer = 0;
		while (timer < Delay)
		{
			if (GameModeManager.CurrScene.Paused)
			{
				yield return null;
			}
			else 
			{
				timer += Time.deltaTime;
				yield return new WaitForSeconds(Time.deltaTime);

				if (timer >= indicatorDelay && !indicatorShowed)
				{
					this.Indicator_.SetActive(true);
					indicatorShowed = true;
				}						
				if (timer >= Delay)
					this.Indicator_.SetActive(false);								
			}
		}

		// Put the torpedo on certain height
		this.TorpedoGo_.transform.position = Vector2.right * TorpedoPosX_ + 
			Vector2.up * (isRandom ? posY : this.TorpedoGo_.transform.position.y);

		// Fire the torpedo
		this.TorpedoGo_.SetActive(true);
		this.IsWaiting_ = false;

		AudioManager.Instance.PlayAudio(AudioManager.Instance.ghostClip);
	}

	void Update()
	{
		if(this.IsWaiting_ || GameModeManager.CurrScene.Paused)
			return;

        TorpedoGo_.transform.position -= Vector3.right * Speed* UnityEngine.Time.deltaTime;

		// Once this runs the whole object is inactive, so it must be enabled again before Active
		// can start its coroutine.
		if (this.TorpedoGo_.transform.position.x <= -12)
		{
			if (OnPassed != null)
				OnPassed.Invoke();

			this.gameObject.SetActive(false);
			this.TorpedoGo_.transform.position = this.TorpedoOriginPos_;
		}
	}
}
