/*
 * Flips the game into the upside-down dungeon. Active enters that dungeon type, plays the camera's
 * Show animation, mirrors the player's Female child vertically and tells the player to enter the
 * dungeon after one second. Reset leaves the dungeon, plays Hide and has the player exit after one
 * second.
 */
using UnityEngine;

public class UpsideDownDungeonItem : BaseItem
{

    private Animator CameraUpsideDownAnim_;

    public override GameDef.EItemType ItemType
    {
        get
        {
            return GameDef.EItemType.UpsideDownDungeon;
        }
    }

    protected override void Start()
    {
        base.Start();
        IsUsing = false;

        // The main camera needs an Animator; Active and Reset play its Show and Hide states.
        CameraUpsideDownAnim_ = Camera.main.gameObject.GetComponent<Animator>();
    }


    public override void Active()
    {
        IsUsing = true;
        GameModeManager.Instance.EnterDungeonByType(EDungeonSceneType.UpsideDown);
        UIController.Instance.EnterDungeon();
        CameraUpsideDownAnim_.Play("Show");

        Player player = MainController.Instance.MyPlayer;
        // The player must have a child named Female, since Find returns null otherwise.
        player.transform.Find("Female").localScale = new Vector3(1.0f, -1f, 1.0f);
        StartCoroutine(FunctionLibrary.CallWithDelay(() => { MainController.Instance.MyPlayer.EnterDungeon(); }, 1f));
    }

    public override void Reset()
    {
        IsUsing = false;
        GameModeManager.Instance.ExitFromDungeon();
        UIController.Instance.EnterDungeon();
        CameraUpsideDownAnim_.Play("Hide");

        StartCoroutine(FunctionLibrary.CallWithDelay(() => { MainController.Instance.MyPlayer.ExitDungeon(); }, 1f));
    }

    public override void Deactive()
    {
    }

    public override void OnEnterDungeon()
    {
    }

    public override void OnExitDungeon()
    {
    }
}
