/*
 * Drives the running game through rune pickups, rune groups and their timers, coin multipliers,
 * weather, rune and blessing upgrades, mission dealing and payouts, level sharing and localised
 * text, then checks game state, HUD nodes and the save archive. Each test runs its body inside
 * GameRun.Isolated and advances game time with Engine.Run or GameRun.RunUntil. Rune ids, prices,
 * durations and texts in the assertions match the rows tools/MakeConfig writes, so a change to one
 * side must be made on the other.
 */
using System;
using System.IO;
using System.Linq;
using GameDef;
using UnityEngine;
using Xunit;

public class RuneAndMissionTests
{
    /// <summary>
    /// Prefix shared by the UI paths below. The trailing slash lets a panel name be appended
    /// directly.
    /// </summary>
    const string Canvas = "UIRoot/PanelCanvas/";

    /// <summary>Touches a rune stone of the given config id, as the rune icon would be touched.</summary>
    internal static void PickRune(int id)
    {
        // The rune must be chosen before the touch, because the touch below is the only input.
        // First throws if no config row has the id, which fails the test at once rather than
        // picking a different rune.
        RuneGenerator.Instance.CurRune = GlobalConfig.GetRuneDefineList().First(r => r.ID == id);
        // This object and tag pair is what the tests use to stand for touching a rune stone in the
        // run.
        GameRun.Touch("Powerup", "Rune");
    }

    [Fact]
    public void ARuneAppliesItsEffectAndCountsForMissions()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterEndless();
            int coins = GameModeManager.Instance.GetCollectedCoins();
            // Rune 4 is the AwardCoin row with Value 20, so the collected count rises by exactly
            // 20.
            PickRune(4);
            Assert.Equal(coins + 20, GameModeManager.Instance.GetCollectedCoins());
            PickRune(2);
            // Rune 2 is the AbsorbCoin row, so its pickup should switch on the coin-absorb item
            // effect.
            Assert.True(GameModeManager.CurrScene.IsItemUsing(EItemType.AbsorbCoinEffect));
            var data = GameRun.Player.CurMissionDataProcess;
            // Two pickups of any kind give 2, while each typed counter sees one.
            Assert.Equal(2, data.GainEveryRune);
            Assert.Equal(1, data.GainAddCoinRune);
            Assert.Equal(1, data.GainSuckCoinRune);
        }));
    }

    [Fact]
    public void ThreeRunesMakeTheirGroupWithSkinAndTouchSettingsUntilItsTimeRunsOut()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterEndless();
            // Invincibility keeps obstacles from ending the run while the group timer is awaited.
            GameRun.Player.SetInvincibleState(true);
            // Runes 1, 3 and 4 are the fourth triple the config loop visits, which the test
            // expects to be MerMan at level 1.
            PickRune(1);
            PickRune(3);
            PickRune(4);
            var group = RuneManager.Instance.CurRuneGroup;
            Assert.Equal(ERuneCombineType.MerMan, group.RuneCombineType);
            Assert.Equal(1, group.Level);
            // MerMan groups carry ControllerType 101, and the touch row for scene 101 limits
            // upward speed to 3 instead of the usual 4.
            Assert.Equal(3f, GameRun.Player.LimitUpSpeed_);
            // The animator controller is read only after 1.5 s of game time, so the skin swap is
            // not expected in the same frame as the pickup.
            Engine.Run(1.5f);
            Assert.Equal("Mermaid", GameRun.Player.transform.Find("Male").GetComponent<Animator>().runtimeAnimatorController.name);

            // A level-1 group lasts 5 + 1 = 6 s, so 10 s is enough for it to clear.
            Assert.True(GameRun.RunUntil(() => RuneManager.Instance.CurRuneGroup == null, 10f));
            Assert.Equal(4f, GameRun.Player.LimitUpSpeed_);
            Engine.Run(1.5f);
            Assert.Equal("Default", GameRun.Player.transform.Find("Male").GetComponent<Animator>().runtimeAnimatorController.name);
        }));
    }

    [Fact]
    public void PickedRunesLightTheHudSlotsAndTheGroupClearsThem()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterEndless();
            GameRun.Player.SetInvincibleState(true);
            const string slot = Canvas + "MainUIPanel/RuneNode/Rune";
            PickRune(1);
            // A repeated rune is expected to leave the second slot dark.
            PickRune(1);
            Assert.True(GameRun.Active(slot + 1));
            Assert.False(GameRun.Active(slot + 2));
            PickRune(3);
            Assert.True(GameRun.Active(slot + 2));
            // The rune completes the 1-3-4 group, and the slots are expected to empty.
            PickRune(4);
            Assert.False(GameRun.Active(slot + 1));
            // A pickup during a running group starts filling the slots again from the first one.
            PickRune(2);
            Assert.True(GameRun.Active(slot + 1));
            Assert.True(GameRun.RunUntil(() => RuneManager.Instance.CurRuneGroup == null, 10f));
            Assert.False(GameRun.Active(slot + 1));
        }));
    }

    [Fact]
    public void AGroupAtASavedLevelMultipliesCoinsAndPutsItBack()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            // The level is written into save slot 0 before the run starts, so the group formed in
            // the run takes level 2.
            ArchiveManager.Instance.GetArchiveData(0).RuneEffectLevelInfoList.First(r => r.RuneEffectType == (int)ERuneCombineType.CoinMultiplication).Level = 2;
            GameRun.EnterEndless();
            PickRune(2);
            PickRune(3);
            PickRune(4);
            // Runes 2, 3 and 4 form CoinMultiplication, whose config Value is 2.
            Assert.Equal(2, RuneManager.Instance.CurRuneGroup.Level);
            int coins = GameModeManager.Instance.GetCollectedCoins();
            GameRun.Touch("Coin", "Coin");
            // One touched coin is expected to count as 2.
            Assert.Equal(coins + 2, GameModeManager.Instance.GetCollectedCoins());
            // A level-2 group lasts 5 + 2 = 7 s, so 12 s is enough for it to clear. Afterwards the
            // multiplier must return to 1.
            Assert.True(GameRun.RunUntil(() => RuneManager.Instance.CurRuneGroup == null, 12f));
            Assert.Equal(1, GameRun.Player.CoinMultiplicator);
        }));
    }

    [Fact]
    public void ASecondGroupKeepsItsWholeTimeWhenTheFirstIsStillRunning()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterEndless();
            GameRun.Player.SetInvincibleState(true);
            PickRune(2);
            PickRune(3);
            PickRune(4);
            Engine.Run(3f);
            // The second triple, 3-4-5 or SunShine, is picked 3 s into the first group's 6 s.
            PickRune(3);
            PickRune(4);
            PickRune(5);
            // The first group's six seconds are over; the second one has two left.
            Engine.Run(4f);
            Assert.Equal(ERuneCombineType.SunShine, RuneManager.Instance.CurRuneGroup.RuneCombineType);
            Assert.True(GameRun.Active("Weather/SunnyDay/Sun"));
            // Four seconds of wait are enough for the rest of the second group's six.
            Assert.True(GameRun.RunUntil(() => RuneManager.Instance.CurRuneGroup == null, 4f));
        }));
    }

    [Theory]
    [InlineData(3, 4, 5, "SunnyDay/Sun")]
    [InlineData(1, 2, 5, "RainyDay/Rain")]
    [InlineData(1, 2, 4, "WindDay/Wind")]
    public void AGroupsWeatherComesAndGoesWithIt(int a, int b, int c, string particle)
    {
        // The inline data reaches the body as delegate arguments passed after the lambda, not as
        // captured variables.
        GameRun.Isolated(new Action<int, int, int, string>((r1, r2, r3, path) =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterEndless();
            GameRun.Player.SetInvincibleState(true);
            // This check proves the particle is caused by the group and not present from the
            // start.
            Assert.False(GameRun.Active("Weather/" + path));
            // The triples map to SunShine (weather 1), WaterFairy (weather 2) and SafeWay (weather
            // 3) in the config, which the data pairs with sun, rain and wind.
            PickRune(r1);
            PickRune(r2);
            PickRune(r3);
            Assert.True(GameRun.Active("Weather/" + path));
            Assert.True(GameRun.RunUntil(() => RuneManager.Instance.CurRuneGroup == null, 10f));
            Assert.False(GameRun.Active("Weather/" + path));
        }), a, b, c, particle);
    }

    [Theory]
    [InlineData("RuneList/RuneItem(Clone)#6/Click", "LevelInfo/StaticText", "Upgrade price")]
    [InlineData("StartBless/Speed/Click", "EffInfo", "Start the run at full speed for 5 s")]
    public void AnUpgradeSpendsItsPriceAndSavesTheLevelOnlyWhenAffordable(string row, string label, string text)
    {
        GameRun.Isolated(new Action<string, string, string>((path, labelPath, labelText) =>
        {
            GameRun.StartAtMenu();
            GameRun.Click(Canvas + "GameReadyPanel/RuneButton");
            GameRun.Click(Canvas + "RunePanel/" + path);
            Assert.True(GameRun.Active(Canvas + "UpLevelRuneBlessPanel"));
            // The label text is a config string: "Upgrade price" for the rune row, or the speed
            // blessing's level-1 description with 4 + 1 = 5 s.
            Assert.Equal(labelText, GameRun.Text(Canvas + "UpLevelRuneBlessPanel/Root/Description/" + labelPath));
            // With the starting coins the upgrade is unaffordable, so the coin button must be
            // hidden. The mask click then closes the panel.
            Assert.False(GameRun.Active(Canvas + "UpLevelRuneBlessPanel/Root/Btn/CoinUpBtn"));
            GameRun.Click(Canvas + "UpLevelRuneBlessPanel/Root/Mask");

            PlayerSys.AddCoin(1500);
            GameRun.Click(Canvas + "RunePanel/" + path);
            bool rune = path.StartsWith("RuneList");
            // The prices are level 1's CoinReq, 1000 for a rune group, and NeedCoin, 500 for a
            // blessing. The 1500 added covers either.
            int price = rune ? 1000 : 500;
            GameRun.Click(Canvas + "UpLevelRuneBlessPanel/Root/Btn/CoinUpBtn");
            Assert.Equal(1500 - price, PlayerSys.GetCoin());
            var save = ArchiveManager.Instance.GetArchiveData(0);
            // The saved level rises from 1 to 2, which also identifies the rune row as
            // CoinMultiplication.
            Assert.Equal(2, rune ? save.RuneEffectLevelInfoList.First(r => r.RuneEffectType == (int)ERuneCombineType.CoinMultiplication).Level
                                 : save.StartBlessLevelInfoList.First(b => b.BlessType == (int)BlessType.SB_Speed).Level);
            // The panel's level label is read only after 1.5 s of game time, so it is not expected
            // to update in the same frame as the purchase.
            Engine.Run(1.5f);
            Assert.Equal("Lv.2", GameRun.Text(Canvas + (rune ? "UpLevelRuneBlessPanel/Root/Description/RuneGroupInfo/RuneInfo/Level" : "UpLevelRuneBlessPanel/Root/Description/BlessInfo/Info/Level")));
        }), row, label, text);
    }

    [Fact]
    public void MissionsAreDealtAdvancedPaidCooledAndSaved()
    {
        GameRun.Isolated(new Action(() =>
        {
            var folder = GameRun.StartAtMenu();
            GameRun.EnterEndless();
            var dealt = MissionSys.Instance.GetMissions().Select(m => m.Mis).ToList();
            // Three distinct ids must be dealt out of the five mission rows.
            Assert.Equal(3, dealt.Select(m => m.Id).Distinct().Count());
            var data = GameRun.Player.CurMissionDataProcess;
            // The values exceed the targets 5, 3 and 1 of the obstacle, rune and ad missions, so
            // any of them dealt counts as done.
            data.DestroyObstacle = 10;
            data.GainEveryRune = 10;
            data.PlayAds = 10;
            var done = dealt.Where(m => m.Type == MissionTypeEx.Ex_DestroyObstacle || m.Type == MissionTypeEx.Ex_GainEveryRune || m.Type == MissionTypeEx.Ex_PlayAds).ToList();
            int coins = PlayerSys.GetCoin();
            // Without revive, touching a rock ends the run and leads to the mission panel.
            MainController.Instance.CanRevive = false;
            GameRun.Touch("Obstacle", "Rock");
            Engine.Run(2.1f);
            Assert.True(GameRun.Active(Canvas + "MissionPanel/Root/GameEndMission"));
            // Only the finished missions pay out, each with its GainCount.
            Assert.Equal(coins + done.Sum(m => m.GainCount), PlayerSys.GetCoin());
            var save = ArchiveManager.Instance.GetArchiveData(0);
            // Every finished mission, and no other, must enter the cooling list.
            Assert.Equal(done.Select(m => m.Id).OrderBy(i => i), save.MissionCoolingList.Select(c => c.MissionId).OrderBy(i => i));
            var distance = dealt.FirstOrDefault(m => m.Type == MissionTypeEx.Ex_Distance);
            if (distance != null)
            {
                Assert.True(MissionSys.Instance.GetProgress(distance.Id) > 0);
            }
            Engine.Run(5f);
            // After a further 5 s, no finished mission may still be running unfinished.
            Assert.DoesNotContain(MissionSys.Instance.GetMissions(), m => done.Any(d => d.Id == m.Mis.Id) && !m.Complate);

            // A second isolated start on the same folder must read the cooling list back from the
            // saved file.
            GameRun.Isolated(new Action<string>(again =>
            {
                GameRun.Start(again);
                Assert.NotEmpty(ArchiveManager.Instance.GetArchiveData(0).MissionCoolingList);
            }), folder);
        }));
    }

    [Fact]
    public void ASavedSlotEmptiedBeforeTheLastQuitTakesTheNextMissionInStep()
    {
        GameRun.Isolated(new Action(() =>
        {
            // A completed mission empties its slot (MissionId -1) until the next deal.
            var folder = GameRun.NewSaveFolder();
            // The save is prepared in its own isolated start, so the outer start below loads it
            // from disk.
            GameRun.Isolated(new Action<string>(first =>
            {
                GameRun.Start(first);
                var slots = ArchiveManager.Instance.GetArchiveData(0).MissionProgressList;
                slots.Clear();
                foreach (int id in new[] { 1, -1, 3 }) slots.Add(new ArchiveDef.MissionProgress { MissionId = id });
                ArchiveManager.Instance.SaveArchive();
            }), folder);
            GameRun.Start(folder);
            // Eight seconds of game time pass before the mission panel is opened.
            Engine.Run(8f);
            GameRun.Click(Canvas + "GameReadyPanel/MissionButton");
            var running = MissionSys.Instance.GetMissions().Select(m => m.Mis.Id).ToList();
            Assert.Equal(3, running.Distinct().Count());
            // The running missions must match the saved slot order one to one, with no slot left
            // at -1.
            Assert.Equal(running, ArchiveManager.Instance.GetArchiveData(0).MissionProgressList.Select(p => p.MissionId));
        }));
    }

    [Fact]
    public void ASkippedMissionIsReplaced()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            GameRun.Click(Canvas + "GameReadyPanel/MissionButton");
            int first = MissionSys.Instance.GetMissions()[0].Mis.Id;
            // This button on the first mission card is expected to skip and replace that mission.
            GameRun.Click(Canvas + "MissionPanel/MissionPanelMission/Mission1/GameObject/Button");
            Engine.Run(1.5f);
            Assert.NotEqual(first, MissionSys.Instance.GetMissions()[0].Mis.Id);
            // The skipped id must also be gone from the saved progress slots.
            Assert.DoesNotContain(ArchiveManager.Instance.GetArchiveData(0).MissionProgressList, p => p.MissionId == first);
        }));
    }

    [Fact]
    public void SharingALevelWritesAScreenshotAndSendsTheMessage()
    {
        GameRun.Isolated(new Action(() =>
        {
            // The share message is expected to quote the passed level 3, although level 1 is the
            // one completed.
            var folder = GameRun.StartAtMenu(passedLevel: 3);
            GameRun.EnterLevel(1);
            MainController.Instance.CompleteLevel();
            Engine.Run(1f);
            GameRun.Click(Canvas + "SettlementPanel/ButtonGrid/ShareButton");
            // The screenshot is expected in the save folder under the product name.
            Assert.True(File.Exists(Path.Combine(folder, Application.productName + ".png")));
            Engine.Run(3.5f);
            // The Android intent calls are read from the AndroidJavaObject.Calls record after 3.5
            // s of game time.
            Assert.Contains(AndroidJavaObject.Calls, c => c.Contains("putExtra(EXTRA_TEXT, I have unlocked the Level 3"));
            Assert.Contains(AndroidJavaObject.Calls, c => c.EndsWith("startActivity(android.content.Intent)"));
        }));
    }

    [Fact]
    public void ATextBoundToALocalisationIdShowsTheConfigTextOnceLoaded()
    {
        GameRun.Isolated(new Action(() =>
        {
            // The scene is built without GameRun.Start, so nothing has stepped yet and the config
            // is still unloaded.
            Application.persistentDataPath = GameRun.NewSaveFolder();
            GameScene.Build();
            var title = GameObject.Find("UIRoot/PanelCanvas").transform.Find("StartBlessPanel/Root/Speed/Title").GetComponent<UnityEngine.UI.Text>();
            Assert.False(GlobalConfig.LoadComplete);
            // Until the config loads, the Text keeps its placeholder.
            Assert.Equal("^_^", title.text);
            Engine.Step();
            Assert.True(GlobalConfig.LoadComplete);
            // Text id 425 is shown as stored, with its "@" not filled in.
            Assert.Equal("Start the run at full speed for @ s", title.text);
        }));
    }
}
