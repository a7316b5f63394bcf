/*
 * Drives Endless mode end to end through GameRun. Each test runs in a freshly loaded copy of the
 * game through GameRun.Isolated and starts from a saved first launch with StartAtMenu. It enters
 * the run by clicking through the menu, or with EnterEndless, which waits 12 s past the mask, the
 * missions and the first rune. It then advances simulated time with Engine.Run or Engine.Step and
 * asserts on scene objects, HUD texts found by path, and game singletons. Contacts come from
 * GameRun.Touch, which drops a tagged collider on the player's body collider and steps one frame
 * so the trigger fires.
 */
using System;
using System.Linq;
using GameDef;
using UnityEngine;
using Xunit;

public class EndlessTests
{
    /// <summary>
    /// Path prefix of the in-run HUD. Texts under it are read through GameRun.Text, which gives
    /// null when no object is found at the path.
    /// </summary>
    const string Hud = "UIRoot/PanelCanvas/MainUIPanel/";

    [Fact]
    public void EnteringEndlessLoadsTheSceneDealsMissionsAndShowsTheHud()
    {
        // The lambda captures nothing because Isolated re-resolves its method inside a newly
        // loaded copy of the assembly and calls it there, so statics such as MissionSys.Instance
        // start fresh for every test.
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            GameRun.Click("UIRoot/PanelCanvas/GameReadyPanel/ModeButton");
            GameRun.Click("UIRoot/PanelCanvas/ChooseModePanel/Endless");
            // The mask is up one frame after the click. The later checks pin the timing: mode and
            // scene are set by 4.5 s, the mask is gone by 7 s, and pausing is allowed by 10 s.
            Assert.True(GameRun.Active("Main Camera/MaskScene"));
            Engine.Run(4.5f);
            Assert.Equal(EGameModeType.Infinite, GameModeManager.CurrMode.GameModeType);
            Assert.True(GameRun.Active("MainController/Scenes/Scene100"));
            Assert.Equal(3, MissionSys.Instance.GetMissions().Count);
            Assert.False(GameRun.Active("UIRoot/PanelCanvas/ChooseModePanel"));
            Engine.Run(2.5f);
            Assert.False(GameRun.Active("Main Camera/MaskScene"));
            var mission = MissionSys.Instance.GetMissions()[0].Mis;
            // The HUD shows each mission's localized description with @ replaced by progress over
            // the mission's Level, starting at zero; with a Level of 500 the @ becomes 0/500.
            Assert.Equal(LocalizationManager.Instance.GetCurLocal(mission.Description).Replace("@", "0/" + mission.Level), GameRun.Text(Hud + "Mission/Mission1/Text"));
            Engine.Run(3f);
            Assert.True(GameManager.CanPause);
        }));
    }

    [Fact]
    public void With600CoinsTheBlessingPanelComesFirstAndABlessingSpends600()
    {
        GameRun.Isolated(new Action(() =>
        {
            // StartAtMenu saves 700 coins during a first launch in its own isolated context, so
            // this launch reads them from the save; 700 covers the 600-coin blessing.
            GameRun.StartAtMenu(coins: 700);
            GameRun.Click("UIRoot/PanelCanvas/GameReadyPanel/ModeButton");
            GameRun.Click("UIRoot/PanelCanvas/ChooseModePanel/Endless");
            Engine.Run(5.5f);
            Assert.True(GameRun.Active("UIRoot/PanelCanvas/StartBlessPanel"));
            Assert.False(GameRun.Active("UIRoot/PanelCanvas/MainUIPanel"));

            GameRun.Click("UIRoot/PanelCanvas/StartBlessPanel/Root/Speed/Click");
            // 700 minus the 600 spent leaves 100. The Speed blessing runs as the
            // ShortSprintsEffect item, and the HUD appears only once the blessing is chosen.
            Assert.Equal(100, PlayerSys.GetCoin());
            Assert.True(GameModeManager.CurrScene.IsItemUsing(EItemType.ShortSprintsEffect));
            Assert.True(GameRun.Active("UIRoot/PanelCanvas/MainUIPanel"));
        }));
    }

    [Fact]
    public void TheRunSpeedsUpToTheSceneMaximumWhileGroupsAndRunesScroll()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterEndless();
            var scene = GameModeManager.CurrScene;
            float speed = scene.SpeedMultiplier;
            var groups = GameObject.Find("MainController/Scenes/Scene100/LayerMoving/Groups").transform;
            Assert.True(groups.childCount > 0);
            // The last active group in child order is followed; its x falling after half a second
            // shows that the groups scroll leftward.
            var group = groups.Cast<Transform>().Last(t => t.gameObject.activeSelf);
            float x = group.position.x;
            // The distance label is a number followed by " m", so "37 m" parses to 37 once the
            // suffix is removed.
            int distance = int.Parse(GameRun.Text(Hud + "Distance/Text").Replace(" m", ""));

            Engine.Run(0.5f);
            Assert.True(group.position.x < x);
            Assert.True(scene.SpeedMultiplier > speed);
            Assert.True(int.Parse(GameRun.Text(Hud + "Distance/Text").Replace(" m", "")) > distance);
            Assert.NotNull(RuneGenerator.Instance.CurRune);

            Engine.Run(20f);
            // Exact float equality: after about 20.5 s of play the multiplier must be capped at
            // scene 100's configured MaxSpeed, not merely close to it.
            Assert.Equal(GlobalConfig.GetProtoSceneConfigBySceneNo(100).MaxSpeed, scene.SpeedMultiplier);
        }));
    }

    [Fact]
    public void PressingRaisesThePlayerAndReleasingLetsItSink()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterEndless();
            float y = GameRun.Player.transform.position.y;
            // The press is held across frames until released. 0.4 s of holding must raise the
            // player, and 0.6 s after release must bring it below the height where it was let go.
            Input.SetMouseButton(true);
            Engine.Run(0.4f);
            Assert.True(GameRun.Player.transform.position.y > y);
            y = GameRun.Player.transform.position.y;
            Input.SetMouseButton(false);
            Engine.Run(0.6f);
            Assert.True(GameRun.Player.transform.position.y < y);
        }));
    }

    [Fact]
    public void ACoinTouchedIsCollected()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterEndless();
            // In Endless a touched coin counts as a collected coin and shows on the HUD, unlike in
            // a level, where LevelTests shows it raises energy instead.
            var coin = GameRun.Touch("Coin", "Coin");
            Assert.False(coin.activeSelf);
            Assert.Equal(1, GameModeManager.Instance.GetCollectedCoins());
            Assert.Equal("1", GameRun.Text(Hud + "Coin/Text"));
        }));
    }

    [Theory]
    [InlineData("Speed", EItemType.Speed)]
    [InlineData("SonicBlast", EItemType.SonicBlast)]
    public void APowerUpTouchedStartsItsItemUntilItsTimeIsUp(string name, EItemType item)
    {
        // name and item go in as arguments rather than being captured, because the body is
        // re-resolved and invoked in the fresh copy with only these arguments.
        GameRun.Isolated(new Action<string, EItemType>((power, type) =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterEndless();
            GameRun.Touch("Powerup", power);
            Assert.True(GameModeManager.CurrScene.IsItemUsing(type));
            // 25 s outlasts either item. Touching the same power-up again afterwards must start it
            // once more, so an expired item does not block a new pickup.
            Engine.Run(25f);
            Assert.False(GameModeManager.CurrScene.IsItemUsing(type));
            GameRun.Touch("Powerup", power);
            Engine.Run(0.5f);
            Assert.True(GameModeManager.CurrScene.IsItemUsing(type));
        }), name, item);
    }

    [Theory]
    [InlineData(EItemType.SonicBlast)]
    [InlineData(EItemType.ClearScreenEffect)]
    public void ASweepHidesTheRocksItCrossesAndASecondOneDuringItChangesNothing(EItemType item)
    {
        GameRun.Isolated(new Action<EItemType>(type =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterEndless();
            // Only obstacles between x -4 and 9 are expected to be hidden by a single sweep, so
            // only those are collected.
            var rocks = UnityEngine.Object.FindObjectsOfType<Collider2D>().Where(c => c.CompareTag("Obstacle") && c.transform.position.x > -4f && c.transform.position.x < 9f).ToList();
            Assert.NotEmpty(rocks);
            // The Item child is the part that moves; its x is sampled to tell whether the second
            // use restarted the sweep.
            var sweep = UnityEngine.Object.FindObjectOfType<ItemManager>().GetItem(type).transform.Find("Item");
            GameModeManager.CurrScene.UseItem(type);
            Engine.Run(0.5f);
            float x = sweep.position.x;
            // A second UseItem while the first is running must not reset the sweep. One frame
            // later the sweep is still further right than before the call, and the item still ends
            // within a second.
            GameModeManager.CurrScene.UseItem(type);
            Engine.Step();
            Assert.True(sweep.position.x > x);
            Assert.True(GameRun.RunUntil(() => !GameModeManager.CurrScene.IsItemUsing(type), 1f));
            Assert.All(rocks, r => Assert.False(r.gameObject.activeSelf));
        }), item);
    }

    [Fact]
    public void APausedSweepStandsStillUntilPlayGoesOn()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterEndless();
            var sweep = UnityEngine.Object.FindObjectOfType<ItemManager>().GetItem(EItemType.SonicBlast).transform.Find("Item");
            GameModeManager.CurrScene.UseItem(EItemType.SonicBlast);
            Engine.Run(0.3f);
            // Pausing 0.3 s into the sweep must freeze it. The 5 s bound after Resume leaves room
            // for the resume countdown, which RunEndTests shows starting at 3.
            GameRun.Click(Hud + "PauseButton");
            float x = sweep.position.x;
            Engine.Run(3f);
            Assert.Equal(x, sweep.position.x);
            GameRun.Click("UIRoot/PanelCanvas/PausePanel/ButtonGrid/ResumeButton");
            Assert.True(GameRun.RunUntil(() => !GameModeManager.CurrScene.IsItemUsing(EItemType.SonicBlast), 5f));
        }));
    }

    [Fact]
    public void AnObstacleKillsAnUnprotectedPlayerAndTheRunIsSaved()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterEndless();
            // An unshielded contact must, by the end of the frame Touch steps, put the player in
            // DieState, pause the scene, turn the camera grey, remove the input overlay and store
            // the distance as slot 0's best distance.
            GameRun.Touch("Obstacle", "Rock");
            Assert.Same(DieState.Instance, GameRun.Player.FsmInstance.CurrentState);
            Assert.True(GameModeManager.CurrScene.Paused);
            Assert.True(Camera.main.GetComponent<GrayscaleEffect>().enabled);
            Assert.False(GameRun.Active("UIRoot/PanelCanvas/InputManager"));
            int distance = GameModeManager.CurrScene.CurrentDistance();
            Assert.True(distance > 0);
            Assert.Equal(distance, ArchiveManager.Instance.GetArchiveData(0).BestDistance);
        }));
    }

    [Fact]
    public void AShieldKeepsThePlayerAlive()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterEndless();
            GameRun.Touch("Powerup", "Shield");
            Assert.True(GameModeManager.CurrScene.IsItemUsing(EItemType.Shield));
            GameRun.Touch("Obstacle", "Rock");
            // With Shield in use, the rock touched next must neither kill the player nor pause the
            // scene.
            Assert.NotSame(DieState.Instance, GameRun.Player.FsmInstance.CurrentState);
            Assert.False(GameModeManager.CurrScene.Paused);
        }));
    }
}
