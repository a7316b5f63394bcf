/*
 * Picks a rune at random, weighted by each rune's Weight from the global config, and keeps the
 * last pick in CurRune. The lazily created single instance builds its weight lists once, on first
 * access.
 */
using GameDef;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 随机生成器
/// </summary>
public class RuneGenerator
{
    /// <summary>
    /// 单例
    /// </summary>
	private static RuneGenerator _Instance;
    /// <summary>
    /// 当前产生的符文
    /// </summary>
    public RuneDefine CurRune;

	//每一组键值对的权重之和加起来 的 数组
	private List<int>  WeightValues = new List<int>();
	/// <summary>
	/// Runes in config order, matching WeightValues entry for entry.
	/// </summary>
	List<object> WeightKeys_ = new List<object>( );
	private RuneGenerator()
	{
        List<RuneDefine> runeDefines = GlobalConfig.GetRuneDefineList();
        int runeWeight = 0;
        for (int i = 0; i < runeDefines.Count; i++)
        {
            AddWeight(runeDefines[i], ref runeWeight);
        }
		// The total goes last; for weights 3 and 5 the list becomes [3, 5, 8].
		WeightValues.Add(runeWeight);
	}

	public static RuneGenerator Instance
	{
		get
		{
			if(_Instance == null)
				_Instance = new RuneGenerator();
			return _Instance;
		}
	}

    /// <summary>
    /// 生成符文
    /// </summary>
    /// <returns></returns>
    public RuneDefine Generator()
    {
		// The last entry is passed as the weight total.
		RuneDefine ret = Utility.RandomObjectByWeight(WeightKeys_, WeightValues, WeightValues[WeightValues.Count -1]) as RuneDefine;
        CurRune = ret;
        return ret;
    }
	private void AddWeight(RuneDefine runeDefine, ref int sum )
	{
		WeightKeys_.Add( runeDefine );
        WeightValues.Add(runeDefine.Weight);
		// Adds the weight just appended to the running total.
		sum +=WeightValues[WeightValues.Count - 1];
	}
}
