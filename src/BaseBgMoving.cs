using UnityEngine;

/// <summary>
/// 背景物体运镜基类,继承本类实现不同的背景场景
/// </summary>
public abstract class BaseBgMoving : BaseMonoBehaviour
{
    /// <summary>
    /// 背景宽度,根据不同场景需要自定义
    /// </summary>
    protected float Edge = 14.14f;

    /// <summary>
    /// 引用到的场景
    /// </summary>
    [System.NonSerialized]
    public BaseScene MyScene;

    /// <summary>
    /// 物体在新式背景那种连续大距离运动模式,会打断物体按Edge离开场景的模式。
    /// </summary>
    protected bool Paused;

    /// <summary>
    /// 背景物体移动速度
    /// </summary>
    public float Speed = 1f;

    /// <summary>
    /// 当前物体
    /// </summary>
    protected Transform PreMoving;

    /// <summary>
    /// 下一个物体
    /// </summary>
    protected Transform LaterMoving;

    /// <summary>
    /// 虚空背景物体移动位置
    /// </summary>
    protected Vector3 DeltaPos;

    /// <summary>
    /// Each subclass builds its own background for the given ID.
    /// </summary>
    public abstract void Enable(int bgId);

    public abstract void UpdatePerFrame();

    /// <summary>
    /// The base class only stores the flag; each subclass's UpdatePerFrame decides what pausing
    /// means.
    /// </summary>
    public virtual void SetPauseState(bool newState)
    {
        Paused = newState;
    }

    /// <summary>
    /// Subclasses without hole movement keep false.
    /// </summary>
    public virtual bool GetHoleMoving()
    {
        return false;
    }

    public virtual void ChangeBackground(int bgId)
    {
    }

    /// <summary>
    /// By default a background change is never requested and the current ID is 0.
    /// </summary>
    public virtual bool ShouldChangeBg(int bgId)
    {
        return false;
    }

    public virtual int GetCurrBgId()
    {
        return 0;
    }
}
