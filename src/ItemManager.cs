using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Owns the power-ups of a run: the BaseItem components on the objects under this one.
/// </summary>
public class ItemManager : MonoBehaviour
{
    private List<BaseItem> Items_ = new List<BaseItem>();

    void Awake()
    {
        Items_.AddRange(GetComponentsInChildren<BaseItem>(true));
        for (int i = 0; i < Items_.Count; i++)
        {
            Items_[i].Owner = this;
        }
    }

    public BaseItem GetItem(GameDef.EItemType itemType)
    {
        for (int i = 0; i < Items_.Count; i++)
        {
            if (Items_[i].ItemType == itemType)
            {
                return Items_[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Starts the item of that type; a type with no item here (a plain rune) starts nothing.
    /// </summary>
    public void UseItem(GameDef.EItemType itemType)
    {
        BaseItem item = GetItem(itemType);
        if (item != null)
        {
            item.Active();
        }
    }

    public void UseItem(GameDef.EItemType itemType, float duraTime)
    {
        GetItem(itemType).Active(duraTime);
    }

    public void ResetItem(GameDef.EItemType itemType)
    {
        GetItem(itemType).Reset();
    }

    public bool IsItemUsing(GameDef.EItemType itemType)
    {
        return GetItem(itemType).IsUsing;
    }

    /// <summary>
    /// The first item in use, or None.
    /// </summary>
    public GameDef.EItemType NowUsingItem()
    {
        for (int i = 0; i < Items_.Count; i++)
        {
            if (Items_[i].IsUsing)
            {
                return Items_[i].ItemType;
            }
        }
        return GameDef.EItemType.None;
    }

    public void DeactiveAllItems()
    {
        for (int i = 0; i < Items_.Count; i++)
        {
            Items_[i].Deactive();
        }
    }

    public void SetPauseState(bool state)
    {
        for (int i = 0; i < Items_.Count; i++)
        {
            Items_[i].Paused = state;
        }
    }

    /// <summary>
    /// Items in use are paused and marked to resume; GameResume resumes only those.
    /// </summary>
    public void GamePause()
    {
        for (int i = 0; i < Items_.Count; i++)
        {
            if (Items_[i].IsUsing)
            {
                Items_[i].ShouldResume = true;
                Items_[i].Pause();
            }
        }
    }

    public void GameResume()
    {
        for (int i = 0; i < Items_.Count; i++)
        {
            if (Items_[i].ShouldResume)
            {
                Items_[i].ShouldResume = false;
                Items_[i].Resume();
            }
        }
    }

    public void EnterDungeon()
    {
        for (int i = 0; i < Items_.Count; i++)
        {
            Items_[i].OnEnterDungeon();
        }
    }

    public void ExitDungeon()
    {
        for (int i = 0; i < Items_.Count; i++)
        {
            Items_[i].OnExitDungeon();
        }
    }
}
