/*
 * Runs sprint mode. Enable instantiates the Scene200 prefab under this mode, attaches a
 * SprintScene and enables it; Reset forwards to that scene, and Disable destroys it.
 */
using UnityEngine;

public class SprintMode : BaseGameMode
{
    public override GameDef.EGameModeType GameModeType
    {
        get { return GameDef.EGameModeType.Sprint; }
    }
    public SprintMode() { }

    private SprintScene MyScene_
    {
        get { return CurrScene as SprintScene; }
        set { CurrScene = value; }
    }

    #region Implementation of BaseGameMode

    /// <summary>
    /// Does not destroy a current scene first, so Disable has to come between Enable calls.
    /// </summary>
    public override void Enable()
    {
        var prefab = AssetManager.Instance.GetAsset<GameObject>(EAssetType.Scene, "Scene200");
        var go = Object.Instantiate(prefab);
        go.transform.SetParent(transform);
        go.name = "Scene200";
        CurrScene = go.AddComponent<SprintScene>();
        CurrScene.SceneNo = Scene.Sprint;
        CurrScene.Enable();
    }

    public override void Disable()
    {
        if (CurrScene != null)
        {
            Object.Destroy(CurrScene.gameObject);
        }
    }

    public override void Reset()
    {
        CurrScene.Reset();
    }
    #endregion

    public override void Active()
    {
    }
}
