/*
 * Runs endless mode in one instantiated Scene100 and moves the player into and out of dungeons.
 * EnterDungeon pauses the scene and saves the player's local transform and the item in use. After
 * a delay it lifts the scene 20 units and starts the dungeon. ExitFromDungeon relies on those
 * saved values: it restores the scene and the player transform and unpauses. If no item was in
 * use, it then blinks the player for about two seconds with invincibility forced on.
 */
using System.Collections;
using UnityEngine;

public class InfiniteMode : BaseGameMode
{
    public override GameDef.EGameModeType GameModeType
    {
        get { return GameDef.EGameModeType.Infinite; }
    }
    public InfiniteMode(){}

    private InfiniteScene MyScene_
    {
        get { return CurrScene as InfiniteScene; }
        set { CurrScene = value; }
    }

    private Vector3 PreLocPos_;
    private Vector3 PreLocScale_;
    private Vector3 PreLocEuler_;
    private GameDef.EItemType PreUsingItemType_;

    #region Implementation of BaseGameMode

    public override void Enable()
    {
        // A repeat Enable removes the previous scene before creating a new one.
        if (CurrScene != null)
        {
            Object.Destroy(CurrScene.gameObject);
        }

        var prefab = AssetManager.Instance.GetAsset<GameObject>(EAssetType.Scene, "Scene100");
        var go = Object.Instantiate(prefab);
        go.transform.SetParent(transform);
        go.name = "Scene100";
        CurrScene = go.AddComponent<InfiniteScene>();
        CurrScene.SceneNo = Scene.Infinite;
        CurrScene.Enable();
    }

    public void EnterDungeon()
    {
        // 1、暂停
        CurrScene.SetPauseState(true);

        var player = MainController.Instance.MyPlayer.transform;
        PreLocPos_ = player.localPosition;
        PreLocScale_ = player.localScale;
        PreLocEuler_ = player.localEulerAngles;
        PreUsingItemType_ = GameModeManager.CurrScene.NowUsingItem();
        StartCoroutine(FunctionLibrary.CallWithDelay(() =>
        {
            MyScene_.transform.localPosition = Vector3.up * 20;
            MyScene_.EnterDungeon();
        }, 1));
    }

    public void ExitFromDungeon()
    {
        StartCoroutine(DoExitFromDungeon());
    }

    private IEnumerator DoExitFromDungeon()
    {
        var playerScript = MainController.Instance.MyPlayer;
        var player = playerScript.transform;
        GameObject skin = null;
        GameObject trail = null;
        // Male also has a trail. Ball has only a skin, so trail stays null and is skipped below.
        if (playerScript.MyPlayerType == PlayerType.Ball)
        {
            skin = player.Find("Ball").gameObject;
        }
        else if (playerScript.MyPlayerType == PlayerType.Male)
        {
            skin = player.Find("Male").gameObject;
            trail = player.Find("trail_sprite").gameObject;
        }

        playerScript.SetPauseState(true);
        yield return new WaitForSeconds(1);
        skin.SetActive(false);
        if (trail != null)
        {
            trail.SetActive(false);
        }
        MyScene_.transform.localPosition = Vector3.zero;
        MyScene_.ExitDungeon();
        player.localPosition = PreLocPos_;
        // Scale is put back only when the dungeon was UpsideDown; position and rotation are put
        // back for every dungeon.
        if (GameModeManager.Instance.DungeonSceneType == EDungeonSceneType.UpsideDown)
        {
            player.localScale = PreLocScale_;
        }
        player.localEulerAngles = PreLocEuler_;
        yield return new WaitForSeconds(1.5f);
        playerScript.SetPauseState(false);
        CurrScene.SetPauseState(false);

        // If an item was still in use on return, the blink and the temporary invincibility are
        // skipped.
        if (PreUsingItemType_ != GameDef.EItemType.None)
        {
            yield break;
        }

        var state = playerScript.IsInvincible;
        playerScript.SetInvincibleState(true);
        var time = 0f;
        // About twenty 0.1 s steps toggle the skin and trail. Afterwards both are shown and the
        // invincibility value saved before the blink is restored.
        while (time < 2f)
        {
            time += 0.1f;
            yield return new WaitForSeconds(0.1f);
            skin.SetActive(!skin.activeInHierarchy);
            if (trail != null)
            {
                trail.SetActive(!trail.activeInHierarchy);
            }
        }
        skin.SetActive(true);
        if (trail != null)
        {
            trail.SetActive(true);
        }
        playerScript.SetInvincibleState(state);
    }

    public override void Reset()
    {
        CurrScene.Reset();
    }

    public override void Disable()
    {
        if (CurrScene != null)
        {
            Object.Destroy(CurrScene.gameObject);
        }
    }
    #endregion

    public override void Active()
    {
    }
}
