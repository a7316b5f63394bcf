using System;
using UnityEngine;

/// <summary>
/// Obstacle group data: width, energy, and a callback given the group's transform once the group is
/// passed.
/// </summary>
public class GroupInfo : MonoBehaviour
{
    /// <summary>
    /// 组宽度
    /// </summary>
    public float Width;

    /// <summary>
    /// 能量
    /// </summary>
    [HideInInspector]
    public int Energy;
    /// <summary>
    /// 完成回调
    /// </summary>
    public Action<Transform> OnPassed;

    /// <summary>
    /// 是否为动态物体
    /// </summary>
    public virtual bool IsDynamic { get; set; }
}

/// <summary>
/// 静态组
/// </summary>
public abstract class BaseStaticGroup : GroupInfo
{
    protected BaseStaticGroup()
    {
    }

    /// <summary>
    /// Static groups always report not dynamic, and subclasses cannot change this.
    /// </summary>
    public sealed override bool IsDynamic
    {
        get { return false; }
    }
}

/// <summary>
/// 动态组
/// </summary>
public abstract class BaseDynamicGroup : GroupInfo
{
    protected BaseDynamicGroup()
    {
    }

    /// <summary>
    /// Dynamic groups always report dynamic, and subclasses cannot change this.
    /// </summary>
    public sealed override bool IsDynamic
    {
        get { return true;}
    }
}
