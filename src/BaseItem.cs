using UnityEngine;

/// <summary>
/// Base for timed power-ups owned by an ItemManager. The "Item" child is the visual, found on first
/// use and hidden on Start.
/// </summary>
public abstract class BaseItem : BaseMonoBehaviour
{
    [System.NonSerialized]
    public ItemManager Owner;
    /// <summary>
    /// 道具类型
    /// </summary>
    public abstract GameDef.EItemType ItemType { get; }
    private bool IsUsing_;
    /// <summary>
    /// 是否使用中
    /// </summary>
    public bool IsUsing { get; protected set; }
    /// <summary>
    /// 是否暂停
    /// </summary>
    [System.NonSerialized]
    public bool Paused;
    /// <summary>
    /// 继续的标记
    /// </summary>
    [System.NonSerialized]
    public bool ShouldResume;
    /// <summary>
    /// 道具实体
    /// </summary>
    protected GameObject ItemEntity
    {
        get
        {
            if (null == ItemEntity_)
            {
                ItemEntity_ = transform.Find("Item").gameObject;
            }

            return ItemEntity_;
        }
    }
    private GameObject ItemEntity_;

    /// <summary>
    /// 激活
    /// </summary>
    /// <param name="duraTime"></param>
    public virtual void Active(float duraTime)
    {

    }

    protected virtual void Start()
    {
        ItemEntity.SetActive(false);
    }

    /// <summary>
    /// 反激活
    /// </summary>
    public abstract void Deactive();

    /// <summary>
    /// 暂停
    /// </summary>
    public virtual void Pause()
    {

    }

    /// <summary>
    /// 恢复
    /// </summary>
    public virtual void Resume()
    {

    }

    public abstract void OnEnterDungeon();
    public abstract void OnExitDungeon();
}
