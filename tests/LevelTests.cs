/*
 * Covers level (Dramatic) mode and the dungeons reached from Endless, each test in a freshly
 * loaded game through GameRun.Isolated. Level tests start from a save whose PassedLevel is set by
 * StartAtMenu and pick a level cell by index through GameRun.ChooseLevel or EnterLevel. They then
 * run simulated time, often with the player invincible so obstacles cannot end the run before the
 * awaited event. The dungeon tests watch GameModeManager's current mode and scene. They also read
 * the Endless obstacle layer's passed-group count, and its private gap width through reflection,
 * to check that leaving a dungeon restores the Endless state.
 */
using System;
using System.Reflection;
using GameDef;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Inside this class the name Canvas means this path prefix, not UnityEngine.Canvas.
    /// </summary>
    const string Canvas = "UIRoot/PanelCanvas/";


    [Fact]
    public void AnUnlockedLevelStartsItsSceneAndALockedOneSaysSo()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            // ChooseLevel taps cell index level minus one, so this is cell #1. With the default
            // PassedLevel of 1 only cell #0 is open, so the tap only posts the locked message and
            // no mode starts.
            GameRun.ChooseLevel(2);
            Assert.Equal("This level is locked", GameRun.Text(Canvas + "NotificationPanel/MessageBox/Text"));
            Assert.Null(GameModeManager.CurrMode);

            GameRun.Click(Canvas + "ChooseLevelPanel/LevelPanel/LevelItem(Clone)#0");
            Engine.Run(4.5f);
            Assert.Equal(EGameModeType.Level, GameModeManager.CurrMode.GameModeType);
            Assert.True(GameRun.Active("MainController/Scenes/Scene1"));
            Assert.Equal(1, GameModeManager.CurrScene.SceneNo);
        }));
    }

    [Fact]
    public void PlayingALevelCountsProgressAndEnergyAndDyingShowsTheResult()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterLevel(1);
            GameRun.Touch("Coin", "Coin");
            // In a level a touched coin raises the energy shown on the HUD and leaves
            // GetCollectedCoins at 0, unlike Endless, where it counts as a collected coin.
            Assert.Equal("1", GameRun.Text(Canvas + "MainUIPanel/Energy/Text"));
            Assert.Equal(0, GameModeManager.Instance.GetCollectedCoins());
            Assert.Equal("20%", GameRun.Text(Canvas + "MainUIPanel/Percent/Text"));
            GameRun.Touch("Elf", "Elf");
            Assert.Equal(1, GameRun.Player.CurMissionDataProcess.CollideWaterFairy);

            // The player is not invincible here, so the rock kills it; 2.1 s later the finish
            // panel shows 1, the single coin touched.
            GameRun.Touch("Obstacle", "Rock");
            Engine.Run(2.1f);
            Assert.True(GameRun.Active(Canvas + "FinishPanel"));
            Assert.Equal("1", GameRun.Text(Canvas + "FinishPanel/Coin/Text"));
        }));
    }

    [Fact]
    public void CompletingTheHighestLevelUnlocksTheNextThenTheAltarAndTheStatueScene()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterLevel(1);
            GameRun.Touch("Coin", "Coin");
            // Invincibility keeps obstacles from ending the run, so the 60 s wait can only end
            // with the level completed.
            GameRun.Player.SetInvincibleState(true);
            Assert.True(GameRun.RunUntil(() => PlayerSys.UnlockedLevel == 2, 60f));
            // Finishing level 1 while it is the highest passed raises PassedLevel from 1 to 2,
            // both in PlayerSys and in the saved archive.
            Assert.Equal(2, ArchiveManager.Instance.GetArchiveData(0).PassedLevel);
            Assert.Equal("100%", GameRun.Text(Canvas + "MainUIPanel/Percent/Text"));
            Assert.True(GameRun.Active("MainController/Scenes/Altar"));
            Assert.True(GameRun.RunUntil(() => GameRun.Active(Canvas + "SettlementPanel"), 20f));
            // Each of the level's ten groups carries one energy.
            Assert.Equal("1/10", GameRun.Text(Canvas + "SettlementPanel/Accomplish/Coin/CoinText"));
            // One energy out of ten earns the first star but not the second, and GetStarNum(0)
            // reads that single star back.
            Assert.True(GameRun.Active(Canvas + "SettlementPanel/Accomplish/StarPanel/1"));
            Assert.False(GameRun.Active(Canvas + "SettlementPanel/Accomplish/StarPanel/2"));
            Assert.Equal(1, PlayerSys.GetStarNum(0));

            // After the settlement the statue dramatic plays. By 3.5 s it is marked as watching;
            // 1.5 s later the camera is at x -12.75 and chapter 1's statue shows p1. After 8 s
            // more, control returns to the menu outside play mode.
            Engine.Run(3.5f);
            Assert.True(GameModeManager.WatchingDramatic);
            Engine.Run(1.5f);
            Assert.Equal(-12.75f, Camera.main.transform.position.x);
            Assert.Equal("p1", Statue(1).CurrentState);
            Engine.Run(8f);
            Assert.False(GameModeManager.WatchingDramatic);
            Assert.True(GameRun.Active(Canvas + "GameReadyPanel"));
            Assert.False(MainController.Instance.InPlayMode);
        }));
    }

    /// <summary>
    /// Gives the animator of the given chapter's statue in the menu scene; its CurrentState names
    /// the piece shown.
    /// </summary>
    static Animator Statue(int chapter)
    {
        return GameObject.Find("MainController/Scenes/GameReadyScene/StatueHall/Statue/Chapter" + chapter).GetComponent<Animator>();
    }

    [Fact]
    public void TheStatueHallShowsTheLevelsPassed()
    {
        GameRun.Isolated(new Action(() =>
        {
            // PassedLevel 6 gives p3 for chapter 1, p2 for chapter 2 and nothing for chapter 3.
            // Together with the completion test, where PassedLevel 2 leads to p1, this fits three
            // levels per chapter counted from PassedLevel minus one: 5 passed is 3 plus 2.
            GameRun.StartAtMenu(passedLevel: 6);
            Assert.True(GameRun.Active(Canvas + "GameReadyPanel"));
            Assert.Equal("p3", Statue(1).CurrentState);
            Assert.Equal("p2", Statue(2).CurrentState);
            Assert.Null(Statue(3).CurrentState);
        }));
    }

    [Fact]
    public void ALevelWhoseGroupsComeCloseTogetherStillEnds()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            // The config is changed after the menu start and before entering, so level 1 is built
            // with a negative gap of -5; the level must still complete within 60 s.
            GlobalConfig.GetProtoSceneConfigBySceneNo(1).GapWidth = -5f;
            GameRun.EnterLevel(1);
            GameRun.Player.SetInvincibleState(true);
            Assert.True(GameRun.RunUntil(() => PlayerSys.UnlockedLevel == 2, 60f));
        }));
    }

    [Fact]
    public void NextLevelStartsTheFollowingLevel()
    {
        GameRun.Isolated(new Action(() =>
        {
            // PassedLevel 3 makes level 2 available, so the settlement offers a next level.
            // CompleteLevel ends level 1 directly instead of playing it through.
            GameRun.StartAtMenu(passedLevel: 3);
            GameRun.EnterLevel(1);
            MainController.Instance.CompleteLevel();
            Engine.Run(1f);
            Assert.True(GameRun.Active(Canvas + "SettlementPanel/ButtonGrid/NextLevelButton"));
            GameRun.Click(Canvas + "SettlementPanel/ButtonGrid/NextLevelButton");
            Engine.Run(4.5f);
            Assert.Equal(2, GameModeManager.CurrScene.SceneNo);
            Assert.True(GameRun.Active("MainController/Scenes/Scene2"));
        }));
    }

    [Fact]
    public void TheUpsideDownDungeonPutsEndlessAsideAndHandsItBackWhereItWas()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterEndless();
            var endless = GameModeManager.CurrScene;
            GameRun.Player.SetInvincibleState(true);
            // Within 1.5 s this power-up swaps to Dungeon mode, scene 300. The Endless scene stays
            // paused and is lifted to y 20, the player is flipped through its Female child's y
            // scale, and the camera plays its Show state.
            GameRun.Touch("Powerup", "UpsideDownDungeon");
            Engine.Run(1.5f);
            // Distance is sampled while Endless is paused, so the last check proves that Endless
            // counts again after it is handed back.
            int distance = endless.CurrentDistance();
            Assert.Equal(EGameModeType.Dungeon, GameModeManager.CurrMode.GameModeType);
            Assert.Equal(300, GameModeManager.CurrScene.SceneNo);
            Assert.True(endless.Paused);
            Assert.Equal(20f, endless.transform.localPosition.y);
            Assert.Equal(-1f, GameRun.Player.transform.Find("Female").localScale.y);
            Assert.Equal("Show", Camera.main.GetComponent<Animator>().CurrentState);
            Assert.True(GameRun.RunUntil(() => GameObject.Find("MainController/Scenes/Scene300/LayerMoving/Groups").transform.childCount > 0, 10f));

            // The return is recognised by the same Endless scene object becoming current again; 3
            // s later it must be unpaused and back at y 0.
            Assert.True(GameRun.RunUntil(() => GameModeManager.CurrScene == endless, 40f));
            Assert.Equal("Hide", Camera.main.GetComponent<Animator>().CurrentState);
            Engine.Run(3f);
            Assert.False(endless.Paused);
            Assert.Equal(0f, endless.transform.localPosition.y);
            Assert.True(endless.CurrentDistance() > distance);
        }));
    }

    /// <summary>An Endless run whose coin dungeon's first scene has a gap of its own, and a portal where the player is; the next frame enters.</summary>
    static InfiniteObstacleLayer PlacePortal(out GameObject holder)
    {
        GameRun.StartAtMenu();
        GameRun.EnterEndless();
        GameRun.Player.SetInvincibleState(true);
        // Giving scene 174 a gap of 3 lets Gap tell afterwards whether the Endless layer got its
        // own value back.
        GlobalConfig.GetProtoScene(174).GapWidth = 3f;
        holder = new GameObject("Holder");
        var frame = new GameObject("Frame");
        frame.transform.SetParent(holder.transform);
        // The portal sits under Frame under Holder. The tests expect entering to deactivate
        // Holder, the portal's grandparent, and check that reactivating it does not start a second
        // entry.
        var portal = new GameObject("Portal");
        portal.tag = "Portal";
        portal.AddComponent<BoxCollider2D>();
        portal.transform.SetParent(frame.transform);
        // The contact is delivered on the next frame, so callers sample any state they need before
        // their first Step.
        portal.transform.position = GameRun.Player.transform.position;
        return GameObject.Find("MainController/Scenes/Scene100/LayerMoving/Groups").GetComponent<InfiniteObstacleLayer>();
    }

    static float Gap(InfiniteObstacleLayer layer)
    {
        // Reads the private GapWidth_ field declared on ObstacleLayer, the base class of the
        // Endless layer, and unboxes it as a float.
        return (float)typeof(ObstacleLayer).GetField("GapWidth_", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(layer);
    }

    [Fact]
    public void APortalTakesTheRunThroughTheCoinDungeonOnce()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameObject holder;
            var layer = PlacePortal(out holder);
            float gap = Gap(layer);
            Assert.False(GameRun.Active(Canvas + "DungeonMask"));
            // One frame delivers the portal contact: the coin dungeon is joined, Holder is
            // switched off and the dungeon mask appears.
            Engine.Step();
            Assert.True(GameModeManager.IsJoinCoinDungeon);
            Assert.False(holder.activeSelf);
            Assert.True(GameRun.Active(Canvas + "DungeonMask"));
            Engine.Step();
            // Reactivating Holder with the portal still on the player must not re-enter; after the
            // next frame Holder stays active.
            holder.SetActive(true);
            Engine.Step();
            Assert.True(holder.activeSelf);
            Engine.Run(3.5f);
            // While in the coin dungeon the passed-group count is at least 1640. After leaving, it
            // falls below 1600 and the gap equals the Endless value sampled before entry.
            Assert.True(layer.GetPassedGroupCount() >= 1640);
            Assert.True(GameRun.RunUntil(() => !GameModeManager.IsJoinCoinDungeon, 60f));
            Assert.True(layer.GetPassedGroupCount() < 1600);
            Assert.Equal(gap, Gap(layer));
        }));
    }

    [Fact]
    public void ARestartInTheCoinDungeonLeavesNoneOfItToTheNextRuneGroup()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameObject holder;
            var layer = PlacePortal(out holder);
            float gap = Gap(layer);
            // Waits until the count shows the coin dungeon running, then restarts from the pause
            // menu; the gap must be back to the Endless value right after the click.
            Assert.True(GameRun.RunUntil(() => layer.GetPassedGroupCount() >= 1640, 10f));
            GameRun.Click(Canvas + "MainUIPanel/PauseButton");
            GameRun.Click(Canvas + "PausePanel/ButtonGrid/RestartButton");
            Assert.Equal(gap, Gap(layer));
            GameRun.Player.SetInvincibleState(true);
            // The safe-way group redirects to its own scene until the next key, then hands back.
            RuneAndMissionTests.PickRune(1);
            RuneAndMissionTests.PickRune(2);
            RuneAndMissionTests.PickRune(4);
            Assert.Equal(1610, layer.GetPassedGroupCount());
            bool dungeon = false;
            // dungeon accumulates over every frame of the wait, so one frame at or above 1640, or
            // one showing the mask, fails the test even if the count later drops below 1600.
            Assert.True(GameRun.RunUntil(() =>
            {
                dungeon |= layer.GetPassedGroupCount() >= 1640 || GameRun.Active(Canvas + "DungeonMask");
                return layer.GetPassedGroupCount() < 1600;
            }, 40f));
            Assert.False(dungeon);
        }));
    }

    [Fact]
    public void AnEndlessRunLeftToSinkMeetsEachDungeonEntranceAndGoesOn()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterEndless();
            var endless = GameModeManager.CurrScene;
            // No input is given, yet the run must meet scene 300, then scene 400, then the coin
            // dungeon, each time coming back to the same Endless scene, and afterwards keep adding
            // distance.
            Assert.True(GameRun.RunUntil(() => GameModeManager.CurrScene.SceneNo == 300, 60f));
            Assert.True(GameRun.RunUntil(() => GameModeManager.CurrScene == endless, 30f));
            Assert.True(GameRun.RunUntil(() => GameModeManager.CurrScene.SceneNo == 400, 10f));
            Assert.True(GameRun.RunUntil(() => GameModeManager.CurrScene == endless, 30f));
            Assert.True(GameRun.RunUntil(() => GameModeManager.IsJoinCoinDungeon, 10f));
            Assert.True(GameRun.RunUntil(() => !GameModeManager.IsJoinCoinDungeon, 60f));
            int distance = endless.CurrentDistance();
            Engine.Run(3f);
            Assert.True(endless.CurrentDistance() > distance);
        }));
    }
}
