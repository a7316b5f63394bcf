using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 大金币(啵啵糖)生成管理
/// </summary>
public class BigGoldManager : MovingLayer 
{
    /// <summary>
    /// 实例。单例对象
    /// </summary>
	public static BigGoldManager Instance = null;

    /// <summary>
    /// 生成概率系数？
    /// </summary>
	public int ProbobilityAdJustTemp = 0;   

	/// <summary>
    /// 生成概率系数？
	/// The probability adjust.
	/// </summary>
	public int ProbabilityAdjust = 8;     
	
    /// <summary>
    /// 生成延迟？单位？
    /// </summary>
	public int SpawnDelay ;               

    /// <summary>
    /// 可生成对象列表
    /// </summary>
	private List<System.Object> _GoldTransList = new List<System.Object>();

    /// <summary>
    /// 权值列表。指示可生成对象的选择概率
    /// </summary>
	private List<int> _WeightValues = new List<int>();

	/// <summary>
    /// 销毁时清空单例对象
	/// OnDestroy.
	/// </summary>
	void OnDestroy()
	{
		Instance = null;
	}

	/// <summary>
    /// 启用
	/// Enable this instance.
	/// </summary>
	public override void Enable()
	{
		// The newest enabled layer becomes the singleton; OnDestroy clears it.
		Instance = this;

		// Spawn settings are reset on every enable, overwriting values set in the inspector.
		ProbabilityAdjust = 8;
		SpawnDelay = 4;                            
		
        //生成器容器内子物体数量(啵啵糖类型数量)
		int childCount = container.childCount;
        
        //活跃啵啵糖列表
		ActiveElements = new List<Transform>();
        
        //不活跃啵啵糖列表
		InactiveElements = new List<Transform>();

		// The candy and weight lists are rebuilt too, so a second Enable keeps one entry per candy
		// and the total last.
		_GoldTransList.Clear();
		_WeightValues.Clear();

        //权值之和
		int weightSum = 0;

        //遍历生成器容器内的所有啵啵糖
		for (int i = 0; i < childCount; i++)
		{
			Transform trans = container.GetChild(i);

			_GoldTransList.Add(trans);

			InactiveElements.Add(trans);

			// Every child currently gets weight 1, so each candy type is equally likely; the
			// weight argument is not used.
			AddWeight(trans, 4-i, ref weightSum);
		}

		// The last entry is the total weight, passed to the weighted pick as its upper bound; with
		// three children the list is 1, 1, 1, 3.
		_WeightValues.Add(weightSum);
	}


    /// <summary>
    /// 添加权值。用于啵啵糖的加权随机选择。
    /// AddWeight.
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="wight"></param>
    /// <param name="sum"></param>
	void AddWeight(Transform trans, int wight, ref int sum)
	{
		_WeightValues.Add(1);

		sum += _WeightValues[_WeightValues.Count - 1];
	}

	/// <summary>
    /// 逐帧更新
	/// Updates the frame by frame.
	/// </summary>
	public override void UpdatePerFrame()
	{
        //游戏暂停中不更新
		if (Paused_)
			return;

		// Movement follows the current scene's speed multiplier each frame.
		SpeedMultiplier = GameModeManager.CurrScene.SpeedMultiplier;
	
        //更新所有的活跃啵啵糖的位置
		for (int i = 0; i < ActiveElements.Count; i++)
		{
			Transform trans = ActiveElements[i];

			trans.position -= Vector3.right * startingSpeed * SpeedMultiplier * Time.deltaTime;

            //将最左边的移除，循环利用
			if(trans.position.x < resetAt)
			{
				// Only one element is recycled per frame, always the first in the active list, on
				// the assumption that it is the leftmost.
				RemoveLast = true;
			}

		}

        //将最左边的移除，循环利用
		if (RemoveLast)
		{
			RemoveLast = false;

			RemoveElement(ActiveElements[0]);
		}

        /////////////以下是生成///////////////////

        if (CanCalcSpawn)
		{
			// SpawnDelay is compared with elapsed seconds from Time.deltaTime.
			if (Timer >= SpawnDelay)
			{
				SpawnElement();

				Timer = 0;
			} else
			{
				Timer += Time.deltaTime;
			}
		}
	}

	/// <summary>
    /// 生成啵啵糖
	/// Spawns the element.
	/// </summary>
	public override void SpawnElement()
	{
		if (!CanSpawn_)
			return;

        //随机
		int val = Random.Range(1, 100);

		// Random.Range with ints excludes 100, so val is 1 to 99; with the adjustment at 8 and the
		// temp at 0, a spawn happens 8 times in 99.
		if (val > ProbabilityAdjust + ProbobilityAdJustTemp)
			return;

		Transform trans = Utility.RandomObjectByWeight(_GoldTransList, _WeightValues, _WeightValues[_WeightValues.Count - 1]) as Transform;

		// A candy still on screen is not spawned again.
		if (ActiveElements.Contains(trans))
			return;

		trans.gameObject.SetActive(true);

		int childCount = trans.childCount;

        //有特效则激活
		for (int i = 0; i < childCount; i++)
		{
			// Child effects are switched on again because they may have been turned off when the
			// candy was last used.
			trans.GetChild(i).gameObject.SetActive(true);
		}

		InactiveElements.Remove(trans);

		ActiveElements.Add(trans);

    }

    /// <summary>
    /// 启用或禁用生成
    /// </summary>
    /// <param name="newState"></param>
    public override void EnableSpawning(bool newState)
	{
		base.EnableSpawning(newState);
	}
}
