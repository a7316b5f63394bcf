/*
 * On each enable, waits Delay seconds, then passes its object and ParticleType to
 * ParticleLayer.AddParticle and deactivates it.
 */
using UnityEngine;

/// <summary>
/// 粒子特效。延时后回收并隐藏。
/// </summary>
public class AutoDeactive : MonoBehaviour 
{

	public EParticleType ParticleType;

	public float Delay = 2.0f;

	void OnEnable()
	{
		Invoke("Deactive", Delay);
	}

	void Deactive()
	{
		ParticleLayer.Instance.AddParticle(ParticleType, gameObject);
		gameObject.SetActive (false);
	}
}
