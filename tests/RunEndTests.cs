/*
 * Checks how an Endless run ends, pauses and restarts. This covers the crash, the revival offer
 * paid with coins or an ad, the result panels that follow, sharing, quitting to the menu, the
 * resume countdown, and the blessing offered again on restart. Each test runs in a fresh copy of
 * the game through GameRun.Isolated, enters Endless from a saved menu start, and kills the player
 * with Crash. Ad outcomes come from Advertisement.NextResult, which GameRun.Start sets to
 * Finished. Android calls are recorded in AndroidJavaObject.Calls, which the same start clears.
 */
using System;
using GameDef;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RunEndTests
{
    const string Canvas = "UIRoot/PanelCanvas/";

    /// <summary>
    /// Touch kills an unprotected player at once, and the 2.1 s that follow let the death play out
    /// until the next panel appears.
    /// </summary>
    static void Crash()
    {
        GameRun.Touch("Obstacle", "Rock");
        Engine.Run(2.1f);
    }

    [Theory]
    [InlineData("ReviveButton", 1200)]
    [InlineData("AdReviveButton", 200)]
    public void TheFirstCrashOffersARevivalThatPutsThePlayerBackRunning(string button, int coins)
    {
        // button and coins go in as arguments because the Isolated body must capture nothing.
        GameRun.Isolated(new Action<string, int>((choice, coin) =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterEndless();
            Crash();
            Assert.True(GameRun.Active(Canvas + "EndlessRevivalPanel"));
            // Coins start at 0, so the balance after the click shows the price. 1200 minus a paid
            // revival leaves 200, so it costs 1000, while the ad revival takes nothing from 200.
            PlayerSys.AddCoin(coin);
            GameRun.Click(Canvas + "EndlessRevivalPanel/" + choice);
            Assert.Equal(200, PlayerSys.GetCoin());
            // Revival makes the player invincible. Within a second the player is running again,
            // the scene is unpaused, and distance grows.
            Assert.True(GameRun.Player.IsInvincible);
            Engine.Run(1f);
            Assert.False(GameRun.Active(Canvas + "EndlessRevivalPanel"));
            Assert.Same(RunningState.Instance, GameRun.Player.FsmInstance.CurrentState);
            Assert.False(GameModeManager.CurrScene.Paused);
            int distance = GameModeManager.CurrScene.CurrentDistance();
            Engine.Run(1f);
            Assert.True(GameModeManager.CurrScene.CurrentDistance() > distance);
        }), button, coins);
    }

    [Fact]
    public void TheRevivalWithTooFewCoinsOnlySaysSo()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterEndless();
            Crash();
            // 999 is one short of the 1000 that the paid revival takes, so the click only posts a
            // notice; coins and the dead state stay unchanged.
            PlayerSys.AddCoin(999);
            GameRun.Click(Canvas + "EndlessRevivalPanel/ReviveButton");
            Assert.Equal("Not enough coins", GameRun.Text(Canvas + "NotificationPanel/MessageBox/Text"));
            Assert.Equal(999, PlayerSys.GetCoin());
            Assert.Same(DieState.Instance, GameRun.Player.FsmInstance.CurrentState);
        }));
    }

    [Fact]
    public void ASkippedAdGoesOnToTheResults()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterEndless();
            // The short run moves only the distance and broken-obstacle missions; where neither
            // was dealt, the results skip the mission view, and the big-coin panel, with no big
            // coin taken, goes on to the finish.
            bool moved = MissionSys.Instance.GetMissions().Exists(m => m.Mis.Type == MissionTypeEx.Ex_Distance || m.Mis.Type == MissionTypeEx.Ex_DestroyObstacle);
            Crash();
            // Set after the crash and before the tap, this overrides the Finished result set by
            // GameRun.Start, so the ad reports as skipped and grants no revival.
            Advertisement.NextResult = ShowResult.Skipped;
            GameRun.Click(Canvas + "EndlessRevivalPanel/AdReviveButton");
            Assert.False(GameRun.Active(Canvas + "EndlessRevivalPanel"));
            Assert.Same(DieState.Instance, GameRun.Player.FsmInstance.CurrentState);
            Assert.True(GameRun.Active(Canvas + (moved ? "MissionPanel/Root/GameEndMission" : "FinishPanel")));
        }));
    }

    [Fact]
    public void GivingUpTheRevivalShowsTheResultsTheBigCoinBonusSavesTheBestAndShares()
    {
        GameRun.Isolated(new Action(() =>
        {
            var folder = GameRun.StartAtMenu();
            GameRun.EnterEndless();
            // Two coins and one big coin are taken before the crash; the big-coin panel then reads
            // X1 and offers 10% more for an ad.
            GameRun.Touch("Coin", "Coin");
            GameRun.Touch("Coin", "Coin");
            GameRun.Touch("BigGold", "BigGold");
            Crash();
            GameRun.Click(Canvas + "EndlessRevivalPanel/CloseButton");
            Engine.Run(2f);
            // The mission view appears only when a dealt mission moved during the run, so its
            // button is clicked only if present.
            if (GameRun.Active(Canvas + "MissionPanel/Root/GameEndMission/OnGameEndBtn"))
            {
                GameRun.Click(Canvas + "MissionPanel/Root/GameEndMission/OnGameEndBtn");
            }
            Assert.True(GameRun.Active(Canvas + "BigCoinPanel"));
            Assert.Equal("X1", GameRun.Text(Canvas + "BigCoinPanel/Root/BigCoinPanelImage/BigCoin/AwardCoins"));
            Assert.Equal("Watch an ad for <color=\"yellow\">10</color>% more coins", GameRun.Text(Canvas + "BigCoinPanel/Root/BigCoinPanelImage/BigCoin/BigCoinText"));
            Engine.Run(6f);
            Assert.True(GameRun.Active(Canvas + "FinishPanel"));
            int best = PlayerSys.GetBestDistance();
            Assert.True(best > 0);
            Assert.Equal(best + " m", GameRun.Text(Canvas + "FinishPanel/BestDistance/Text"));
            // At least the two touched coins reach the saved balance; >= leaves room for any bonus
            // added on top.
            Assert.True(PlayerSys.GetCoin() >= 2);
            GameRun.Click(Canvas + "FinishPanel/ButtonGrid/ShareButton");
            Engine.Run(3.5f);
            // Sharing is checked through the recorded Android calls: one puts the best distance
            // into the share text, another attaches a stream.
            Assert.Contains(AndroidJavaObject.Calls, c => c.Contains("putExtra(EXTRA_TEXT, I have flied for " + best + "M"));
            Assert.Contains(AndroidJavaObject.Calls, c => c.Contains("putExtra(EXTRA_STREAM"));

            GameRun.Click(Canvas + "FinishPanel/ButtonGrid/QuitButton");
            Assert.True(GameRun.Active(Canvas + "GameReadyPanel"));
            // After quitting, the menu's distance sign shows the same best distance with its m
            // suffix.
            Assert.Equal(best + " m", GameRun.Text("MainController/Scenes/GameReadyScene/LoginAnimation/DistanceSign/DistanceText"));
        }));
    }

    [Fact]
    public void PauseStopsTheRunAndResumeCountsDownThenPlaysOn()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterEndless();
            GameRun.Click(Canvas + "MainUIPanel/PauseButton");
            Assert.True(GameRun.Active(Canvas + "PausePanel"));
            int distance = GameModeManager.CurrScene.CurrentDistance();
            var y = GameRun.Player.transform.position.y;
            // For 2 s of pause, neither distance nor the player's height may change.
            Engine.Run(2f);
            Assert.Equal(distance, GameModeManager.CurrScene.CurrentDistance());
            Assert.Equal(y, GameRun.Player.transform.position.y);
            Assert.True(GameRun.Player.Paused);

            GameRun.Click(Canvas + "PausePanel/ButtonGrid/ResumeButton");
            Assert.False(GameRun.Active(Canvas + "PausePanel"));
            // Resume starts a countdown at 3 that reads 2 after 1.5 s. Meanwhile distance stays
            // frozen and the pause button does not reopen the pause panel, and 2 s later play has
            // resumed.
            Assert.Equal("3", GameRun.Text(Canvas + "CountDownText"));
            Engine.Run(1.5f);
            Assert.Equal("2", GameRun.Text(Canvas + "CountDownText"));
            Assert.Equal(distance, GameModeManager.CurrScene.CurrentDistance());
            GameRun.Click(Canvas + "MainUIPanel/PauseButton");
            Assert.False(GameRun.Active(Canvas + "PausePanel"));
            Engine.Run(2f);
            Assert.True(GameRun.Active(Canvas + "MainUIPanel"));
            Assert.True(GameModeManager.CurrScene.CurrentDistance() > distance);
        }));
    }

    [Theory]
    [InlineData("PausePanel")]
    [InlineData("FinishPanel")]
    public void RestartPlaysAgainFromZero(string panel)
    {
        GameRun.Isolated(new Action<string>(from =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterEndless();
            // from chooses where Restart is pressed: straight from the pause panel, or from the
            // finish panel after a crash with revival disabled.
            if (from == "PausePanel")
            {
                GameRun.Click(Canvas + "MainUIPanel/PauseButton");
            }
            else
            {
                // CanRevive set to false skips the revival offer; the waits and the optional
                // mission-button click let the results reach FinishPanel.
                MainController.Instance.CanRevive = false;
                Crash();
                Engine.Run(10f);
                if (GameRun.Active(Canvas + "MissionPanel/Root/GameEndMission/OnGameEndBtn"))
                {
                    GameRun.Click(Canvas + "MissionPanel/Root/GameEndMission/OnGameEndBtn");
                }
                Engine.Run(6f);
            }
            Assert.True(GameRun.Active(Canvas + from));
            GameRun.Click(Canvas + from + "/ButtonGrid/RestartButton");
            // Restart resets distance to 0 and the running state at once; 3.5 s later distance has
            // grown and the panel is gone.
            Assert.Equal(0, GameModeManager.CurrScene.CurrentDistance());
            Assert.Same(RunningState.Instance, GameRun.Player.FsmInstance.CurrentState);
            Engine.Run(3.5f);
            Assert.True(GameModeManager.CurrScene.CurrentDistance() > 0);
            Assert.False(GameRun.Active(Canvas + from));
        }), panel);
    }

    [Fact]
    public void QuittingARunStartedWithPlayMidGroupLeavesNoWeatherAndTheMenuWorking()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            // Play on the menu scene starts a run without the mode panel. Picking runes 3, 4 and 5
            // brings the sunny weather, which quitting must remove.
            GameRun.Click("MainController/Scenes/GameReadyScene/Play");
            Engine.Run(12f);
            GameRun.Player.SetInvincibleState(true);
            RuneAndMissionTests.PickRune(3);
            RuneAndMissionTests.PickRune(4);
            RuneAndMissionTests.PickRune(5);
            Assert.True(GameRun.Active("Weather/SunnyDay/Sun"));
            GameRun.Click(Canvas + "MainUIPanel/PauseButton");
            GameRun.Click(Canvas + "PausePanel/ButtonGrid/QuitButton");
            Engine.Run(2f);
            Assert.False(GameRun.Active("Weather/SunnyDay/Sun"));
            GameRun.Click(Canvas + "GameReadyPanel/ModeButton");
            // The mode button must still open its panel after quitting.
            Assert.True(GameRun.Active(Canvas + "ChooseModePanel"));
        }));
    }

    [Fact]
    public void RestartWith600CoinsOffersTheBlessingAgain()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            GameRun.EnterEndless();
            // 600 coins added mid-run meet the blessing price, so restarting offers the blessing
            // again, as on the first entry.
            PlayerSys.AddCoin(600);
            GameRun.Click(Canvas + "MainUIPanel/PauseButton");
            GameRun.Click(Canvas + "PausePanel/ButtonGrid/RestartButton");
            Assert.True(GameRun.Active(Canvas + "StartBlessPanel"));
        }));
    }
}
