using UnityEngine;
using System.Collections;

/// <summary>
/// 惊悚效果 
/// </summary>
public class Camera2DShake : MonoBehaviour 
{
	/// <summary>
    /// 强度换算系数: 强度 / N 为摄像机的左右位移
	/// 用于实现地震效果！
	/// The N.
	/// </summary>
	public const int N = 1000;                //位移倍数

	/// <summary>
    /// 摇晃对象
	/// The target.
	/// </summary>
	public Camera Target;                     
	
    /// <summary>
    /// 开始强度
	/// The begin intensity.
	/// </summary>
	public float BeginIntensity;              
	
    /// <summary>
    /// 末尾强度
	/// The end intensity.
	/// </summary>
	public float EndIntensity;                

	/// <summary>
    /// 原始位置
	/// The origin position.
	/// </summary>
	private Vector3 OriginPos_;               //原始位置
	
    /// <summary>
    /// 震动时间
	/// The shake time.
	/// </summary>
	public float ShakeTime;                   
	
    /// <summary>
    /// 震动间隔
	/// The timespan.
	/// </summary>
	public float Timespan;    

	/// <summary>
    /// 对象启用时触发
	/// Raises the enable event.
	/// </summary>
	void OnEnable()
	{
		if (GameModeManager.WatchingDramatic)
			Shake();
	}

	/// <summary>
    /// 震动
	/// Shake the specified start and time.
	/// </summary>
	public void Shake()
	{
		// The position is saved before the coroutine starts so it can be restored when the shake
		// ends.
		OriginPos_ = Target.transform.position;

		StartCoroutine(DoShake());
	}

	/// <summary>
    /// 摄像机震动。 震动协程
	/// Dos the shake.
	/// </summary>
	IEnumerator DoShake()
	{
		// Inspector values are divided by N: a BeginIntensity of 50 gives an offset of 0.05 units.
		float intensity = BeginIntensity / N;

		int i = 1;

		float timer = 0f;

		// The loop ends when time runs out or the intensity falls to the end value; with ShakeTime
		// 1 and Timespan 0.1 that is about ten steps.
		while (timer < ShakeTime && intensity > EndIntensity / N)
		{
			timer += Timespan;

			intensity = Mathf.Lerp(BeginIntensity / N, EndIntensity / N, Mathf.Clamp01(timer / ShakeTime));

			// The sign flips each step so the camera swings left and right; y is set to zero
			// during the shake.
			Target.transform.position = Vector3.right * (OriginPos_.x + intensity * (i % 2 != 0 ? -1 : 1)) + Vector3.forward * OriginPos_.z;

			i++;

			yield return new WaitForSeconds(Timespan);
		}
		
		// Restores the full original position, including y.
		Target.transform.position = OriginPos_;
	}
}
