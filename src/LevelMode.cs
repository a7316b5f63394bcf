/*
 * Loads numbered level scenes. Enable destroys any current scene, clears the asset cache, unloads
 * unused assets and runs garbage collection. GoCallback then loads the matching scene prefab from
 * Resources asynchronously, instantiates it under this mode and attaches a LevelScene. Disable
 * does the same teardown without loading anything.
 */
using System.Collections;
using UnityEngine;

public class LevelMode : BaseGameMode
{
    public override GameDef.EGameModeType GameModeType
    {
        get { return GameDef.EGameModeType.Level; }
    }
    public LevelMode() {}

    private LevelScene MyScene_
    {
        get { return CurrScene as LevelScene; }
        set { CurrScene = value; }
    }

    #region Implementation of BaseGameMode

    public override void Active()
    {
    }

    public void Enable(int sceneNo)
    {
        if (CurrScene != null)
        {
            Object.Destroy(CurrScene.gameObject);
        }

        AssetManager.Instance.Clear();
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        StartCoroutine(GoCallback(sceneNo));
    }

    private IEnumerator GoCallback(int sceneNo)
    {
        // For sceneNo 3, the resource path is the Scene enum name, a slash and Scene3, and the new
        // object is named Scene3.
        var data = Resources.LoadAsync(string.Format("{0}/{1}", EAssetType.Scene.ToString(), "Scene" + sceneNo));
        if (data == null)
        {
            yield return data;
        }

        var go = Object.Instantiate(data.asset) as GameObject;
        go.transform.SetParent(transform);
        go.name = "Scene" + sceneNo;
        CurrScene = go.AddComponent<LevelScene>();
        CurrScene.SceneNo = sceneNo;
        CurrScene.Enable();
    }

    public override void Disable()
    {
        if (CurrScene != null)
        {
            Object.Destroy(CurrScene.gameObject);
        }

        AssetManager.Instance.Clear();
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    public override void Reset()
    {
        CurrScene.Reset();
    }
    #endregion
}
