/*
 * Keeps one weather component per EWeatherType, gathered from child objects at Start plus a
 * generated clear-sky entry, and tracks which one is current. Switching resets the current weather
 * before activating the next, and Reset returns to None. Every lookup goes through the dictionary,
 * so Enable must have filled it before any switch, pause or reset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 天气管理器
/// </summary>
public class WeatherManager : BaseMonoBehaviour
{
    public static WeatherManager Instance;
    /// <summary>
    /// 当前的天气
    /// </summary>
    private EWeatherType CurrWeatherType_;
    /// <summary>
    /// 所有的天气
    /// </summary>
    private Dictionary<EWeatherType, BaseWeather> Weathers_ = new Dictionary<EWeatherType, BaseWeather>();
    /// <summary>
    /// 天气种类索引
    /// </summary>
    private List<EWeatherType> WeatherIndex_ = new List<EWeatherType>();

    #region Unity API

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Enable();
    }

    void OnDestroy()
    {
        Instance = null;
    }

    #endregion

    /// <summary>
    /// 启用
    /// </summary>
    public override void Enable()
    {
        // 获取所有的天气
        int childCount = transform.childCount;
        // Each child must carry a BaseWeather whose type is unique among the children and is not
        // None. Otherwise GetComponent returns null, or Dictionary.Add throws on the duplicate
        // key.
        for (int i = 0; i < childCount; ++i)
        {
            BaseWeather tWeather = transform.GetChild(i).GetComponent<BaseWeather>();
            Weathers_.Add(tWeather.WeatherType, tWeather);
            WeatherIndex_.Add(tWeather.WeatherType);
        }

        // 增加晴天天气
        NoneWeather tNoneWeather = new GameObject("dynamic_NoneWeather").AddComponent<NoneWeather>();
        // Parented here, so it is destroyed together with the manager.
        tNoneWeather.transform.SetParent(transform);
        Weathers_.Add(EWeatherType.None, tNoneWeather);
        WeatherIndex_.Add(EWeatherType.None);

        // Starts as None, which Enable has just registered, so the first switch resets a weather
        // that does nothing.
        CurrWeatherType_ = EWeatherType.None;
    }

    /// <summary>
    /// 随机一个天气
    /// </summary>
    public void RandomWeather()
    {
        // 重置上一个天气
        Weathers_[CurrWeatherType_].Reset();

        // 激活当前天气
        CurrWeatherType_ = WeatherIndex_[UnityEngine.Random.Range(0, WeatherIndex_.Count)];
        // The index above comes from Range with int bounds, which excludes the maximum. Any
        // weather can be picked, including None and the current one. For example, with three child
        // weathers Count is 4, and the pick is one of indices 0 to 3.
        Weathers_[CurrWeatherType_].Active();
    }

    /// <summary>
    /// 激活一个天气
    /// </summary>
    public void ActiveWeather(EWeatherType weatherType)
    {
        // 重置上一个天气
        Weathers_[CurrWeatherType_].Reset();

        // 激活当前天气
        CurrWeatherType_ = weatherType;
        // A type with no registered weather throws KeyNotFoundException here. By then the previous
        // weather is already reset and the current type already changed.
        Weathers_[CurrWeatherType_].Active();
    }

    // 暂停
    public void Pause()
    {
        Weathers_[CurrWeatherType_].Pause();
    }

    /// <summary>
    /// 重置
    /// </summary>
    public override void Reset()
    {
        // 重置当前天气
        Weathers_[CurrWeatherType_].Reset();
        // After this, the next switch resets the None weather, which does nothing.
        CurrWeatherType_ = EWeatherType.None;
    }

    /// <summary>
    /// 激活
    /// </summary>
    public override void Active()
    {
    }
}
