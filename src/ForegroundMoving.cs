/*
 * Runs a scene's scrolling foreground. It swaps in a foreground prefab whose child objects carry
 * MovingLayer components, updates those layers each frame, and passes pause, spawn and reset
 * requests on to them. A swap first waits until no layer has active elements. It then replaces the
 * old instance, enables the new layers and starts generation. PauseWeather goes to the
 * WeatherManager singleton cached in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ForegroundMoving : BaseMonoBehaviour
{
    [System.NonSerialized]
    public BaseScene MyScene;

    private List<MovingLayer> MovingLayers_ = new List<MovingLayer>();
    private GameObject CurrFg_;
    private bool IsChangingBg_ = false;
    private EffectDelay EffectDelay_;
    private WeatherManager Weather_;

    private void Awake()
    {
        Weather_ = WeatherManager.Instance;
    }

    public override void Enable()
    {
        // Runs only in Infinite mode. It fetches Foreground1 through Foreground4 and Foreground100
        // and discards the results.
        if (GameModeManager.GameModeType == GameDef.EGameModeType.Infinite)
        {
            // Preload foreground
            for (int id = 1; id <= 4; ++id)
            {
                AssetManager.Instance.GetAsset<GameObject>(EAssetType.Foreground, "Foreground" + id);
            }
            AssetManager.Instance.GetAsset<GameObject>(EAssetType.Foreground, "Foreground100");
        }
    }

    /// <summary>
    /// Runs the action as soon as the coroutine starts, then ends after yielding for one frame.
    /// </summary>
    IEnumerator GoCallback(System.Action action)
    {
        action();
        yield return null;
    }

    public void Active(int bgId)
    {
        StartCoroutine(DoActive(bgId));
    }

    public void DestroyCurrFg()
    {
        if(CurrFg_ != null)
        {
            Destroy(CurrFg_);
            // The layer list is emptied along with the instance because the layers were taken from
            // that instance's children.
            MovingLayers_.Clear();
        }
    }

    /// <summary>
    /// Returns true when no layer has active elements, including when the list is empty, so the
    /// first swap proceeds without waiting.
    /// </summary>
    bool IsAllFgMovedOut()
    {
        for(int i=0; i<MovingLayers_.Count; ++i)
        {
            if(MovingLayers_[i].ActiveElements.Count > 0)
            {
                return false;
            }
        }

        return true;
    }

    IEnumerator DoActive(int bgId)
    {
        // The prefab is fetched before waiting, by name from bgId. For example, bgId 3 gives
        // "Foreground3".
        GameObject obj = AssetManager.Instance.GetAsset<GameObject>(EAssetType.Foreground, "Foreground" + bgId);

        // Wait until curr foreground are out
        while(!IsAllFgMovedOut())
        {
            yield return null;
        }

        // Stops UpdatePerFrame from updating layers while the list is being rebuilt.
        IsChangingBg_ = true;

        if (CurrFg_ != null)
        {
            Destroy(CurrFg_);
        }
        MovingLayers_.Clear();

        CurrFg_ = Instantiate(obj);
        CurrFg_.transform.SetParent(transform);

        int childCount = CurrFg_.transform.childCount;
        // Only direct children are checked, and a child without a MovingLayer is skipped.
        for (int i = 0; i < childCount; ++i)
        {
            MovingLayer layer = CurrFg_.transform.GetChild(i).GetComponent<MovingLayer>();
            if (null != layer)
            {
                MovingLayers_.Add(layer);
                layer.Enable();
            }
        }

        // Can be null when the prefab has no EffectDelay; StartGenerating checks for that.
        EffectDelay_ = CurrFg_.GetComponentInChildren<EffectDelay>();

        IsChangingBg_ = false;

        StartGenerating();
        yield break;
    }

    public void UpdatePerFrame()
    {
        if(!IsChangingBg_)
        {
            for (int i = 0; i < MovingLayers_.Count; ++i)
            {
                MovingLayers_[i].UpdatePerFrame();
            }
        }

    }
    
    public void PauseWeather()
    {
        Weather_.Pause();
    }

    public void StartGenerating()
    {
        if (EffectDelay_ != null)
        {
            EffectDelay_.Active();
        }

        for (int i = 0; i < MovingLayers_.Count; ++i)
        {
            MovingLayers_[i].StartGenerating();
        }
    }

    public void SetPauseState(bool newState)
    {
        for (int i = 0; i < MovingLayers_.Count; ++i)
        {
            MovingLayers_[i].SetPauseState(newState);
        }
    }

    public void EnableSpawning(bool newState)
    {
        for (int i = 0; i < MovingLayers_.Count; ++i)
        {
            MovingLayers_[i].EnableSpawning(newState);
        }
    }

    public void ChangeForeground(int bgId)
    {
        // Goes through the same coroutine, so the change still waits for the current layers to
        // empty.
        Active(bgId);
    }

    public override void Reset()
    {
        // Leaves the foreground instance in place and resets only the flag and each layer's own
        // state.
        IsChangingBg_ = false;

        for(int i=0; i<MovingLayers_.Count; ++i)
        {
            MovingLayers_[i].Reset();
        }
    }

    public override void Active()
    {
    }
}
