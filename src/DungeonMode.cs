/*
 * Builds, enters, leaves and tears down dungeon scenes. Enable loads a scene prefab keyed by the
 * type's integer value and puts the new instance under this object. It then attaches the scene
 * component for that type and records the scene in a per-type dictionary. EnterByType makes a
 * recorded dungeon current, then activates and unpauses it one second later. Exit resets and hides
 * the current scene after the same delay. Disable destroys every recorded dungeon and empties the
 * dictionary, so a type must be enabled again before it can be entered.
 */
using System.Collections.Generic;
using UnityEngine;

public class DungeonMode : BaseGameMode
{
    public override GameDef.EGameModeType GameModeType
    {
        get
        {
            return GameDef.EGameModeType.Dungeon;
        }
    }

    private Dictionary<EDungeonSceneType, DungeonScene> Dungeons_ = new Dictionary<EDungeonSceneType, DungeonScene>();
    public EDungeonSceneType CurrDungeonType { get; private set; }
    /// <summary>
    /// Typed view of CurrScene, which is null when the current scene is not a DungeonScene.
    /// </summary>
    private DungeonScene MyScene_ {
        get
        {
            return CurrScene as DungeonScene;
        }
        set { CurrScene = value; }
    }
    

    private void Awake()
    {
        CurrDungeonType = EDungeonSceneType.None;
    }

    public override void Active()
    {
    }

    public void Enable(EDungeonSceneType sceneType)
    {
        // The asset and object name is "Scene" followed by the enum's integer value. For example,
        // a type with value 2 gives "Scene2".
        GameObject obj = AssetManager.Instance.GetAsset<GameObject>(EAssetType.Scene, "Scene" + (int)sceneType);
        obj = Instantiate(obj);
        obj.transform.SetParent(transform);
        obj.name = "Scene" + (int)sceneType;

        switch(sceneType)
        {
            case EDungeonSceneType.UpsideDown:
                CurrScene = obj.AddComponent<UpsideDownDungeonScene>();
                break;

            case EDungeonSceneType.BlackHole:
                CurrScene = obj.AddComponent<BlackHoleDungeonScene>();
                break;

            default:
                break;
        }

        CurrScene.SceneNo = (int)sceneType;
        // Dictionary.Add throws if the same type is enabled a second time before Disable clears
        // the dictionary.
        Dungeons_.Add(sceneType, CurrScene as DungeonScene);

        CurrScene.Enable();
    }

    public void EnterByType(EDungeonSceneType sceneType)
    {
        CurrDungeonType = sceneType;
        // The indexer throws KeyNotFoundException unless Enable has already run for this type.
        CurrScene = Dungeons_[sceneType];

        // CurrScene is read again when the delayed action runs, so it acts on whatever scene is
        // current one second later.
        StartCoroutine(
            FunctionLibrary.CallWithDelay(() => {
                CurrScene.gameObject.SetActive(true);
                MyScene_.EnableScene();
                CurrScene.SetPauseState(false);
            }, 1f)
        );
    }

    public void Exit()
    {
        StartCoroutine(
            FunctionLibrary.CallWithDelay(() => {
                CurrScene.Reset();
                CurrDungeonType = EDungeonSceneType.None;
                CurrScene.gameObject.SetActive(false);
            }, 1f)
        );
    }

    public override void Reset()
    {
        CurrScene.Reset();
    }

    public override void Disable()
    {
        // The current scene is cleared here because the destroy loop below removes every dungeon
        // it could refer to.
        CurrScene = null;
        CurrDungeonType = EDungeonSceneType.None;
        foreach (var val in Dungeons_.Values)
            Destroy(val.gameObject);
        Dungeons_.Clear();
    }
}
