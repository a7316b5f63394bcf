/*
 * Caches Unity assets by EAssetType so that a successful load from Resources is served from memory
 * afterwards. A lazily created singleton holds two maps: one from a type to a growing list of
 * objects, and one from a type-plus-name key to that object's index in its list. GetAsset returns
 * the cached object when the key is known; otherwise it loads from a Resources subfolder named
 * after the type and caches the result. AddAsset registers an object the caller already holds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AssetManager : MonoBehaviour
{
    private static AssetManager Instance_ = null;
    private Dictionary<string, int> AssetCacheIndexDic_ = new Dictionary<string, int>();
    private Dictionary<EAssetType, List<UnityEngine.Object>> AssetCacheDic_ = new Dictionary<EAssetType, List<UnityEngine.Object>>();

    public static AssetManager Instance
    {
        get
        {
            // The first access creates a GameObject holding this component and moves it to the top
            // of its sibling order.
            if (Instance_ == null)
            {
                GameObject child = new GameObject("__AssetManager__");
                Instance_ = child.AddComponent<AssetManager>();
                Instance_.transform.SetAsFirstSibling();
            }
            return Instance_;
        }
    }

    public void AddAsset(EAssetType type, GameObject prefab, string assetName)
    {
        if (AssetCacheDic_.ContainsKey(type) == false)
        {
            AssetCacheDic_.Add(type, new List<UnityEngine.Object>());
        }

        // The key is the type's name followed directly by the asset name, and adding the same pair
        // twice makes Dictionary.Add throw.
        string keyName = string.Format("{0}{1}", type, assetName);
        List<UnityEngine.Object> typeAssets = AssetCacheDic_[type];

        if (prefab != null)
        {
            typeAssets.Add(prefab);
            // Lists only grow until Clear, so a stored index stays valid.
            AssetCacheIndexDic_.Add(keyName, typeAssets.Count - 1);
        }
    }

    public T GetAsset<T>(EAssetType type, string assetName) where T : UnityEngine.Object
    {
        if (string.IsNullOrEmpty(assetName))
        {
            Debugger.LogError("GetAsset(), assetName is empty!");
            return null;
        }

        int index = -1;
        string keyName = string.Format("{0}{1}", type, assetName);

        if (AssetCacheIndexDic_.ContainsKey(keyName))
        {
            index = AssetCacheIndexDic_[keyName];
        }

        List<UnityEngine.Object> typeAssets = null;

        if (AssetCacheDic_.ContainsKey(type) == false)
        {
            AssetCacheDic_.Add(type, new List<UnityEngine.Object>());
        }

        typeAssets = AssetCacheDic_[type];

        if (index != -1)
        {
            // The as cast returns null when the cached object is not a T.
            return typeAssets[index] as T;
        }
        else
        {
            // Loads from the path type/name, e.g. name Foo under a type named X loads X/Foo from a
            // Resources folder; a failed load is not cached, so it is retried on each call.
            assetName = string.Format("{0}/{1}", type, assetName);
            T asset = Resources.Load<T>(assetName);
            if (asset != null)
            {
                typeAssets.Add(asset);
                AssetCacheIndexDic_.Add(keyName, typeAssets.Count - 1);
            }
            else
            {
                Debugger.LogErrorFormat("Not found asset: {0}, EAssetType is：{1}", assetName, type.ToString());
            }
            return asset;
        }
    }

    public void Clear()
    {
        // Both maps are replaced together, because the indexes in one only make sense for the
        // lists in the other.
        AssetCacheIndexDic_ = new Dictionary<string, int>();
        AssetCacheDic_ = new Dictionary<EAssetType, List<UnityEngine.Object>>();
    }
}
