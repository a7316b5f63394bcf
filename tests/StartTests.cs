/*
 * Checks the game's start-up and main menu: the save file made on a first start and read back
 * later, the story pages and logo before the menu, the simplified-Chinese story, the direct menu
 * on later starts, and the early Play tap being ignored. It also checks title dragging that pans
 * the camera, each menu panel's back button, and which panels close others. Every test runs in
 * GameRun.Isolated, and the tests that need two starts on one save folder run the first start in a
 * nested isolation.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    /// <summary>
    /// Label that shows the best distance with the config's " m" suffix.
    /// </summary>
    const string Sign = "MainController/Scenes/GameReadyScene/LoginAnimation/DistanceSign/DistanceText";
    const string Canvas = "UIRoot/PanelCanvas/";

    [Fact]
    public void AFirstStartMakesTheSaveAndALaterStartReadsTheBestDistanceBack()
    {
        GameRun.Isolated(new Action(() =>
        {
            var folder = GameRun.NewSaveFolder();
            // The first start runs separately, so the outer start must load the written .sav from
            // disk.
            GameRun.Isolated(new Action<string>(first =>
            {
                GameRun.Start(first);
                Assert.True(File.Exists(Path.Combine(first, Application.productName + ".sav")));
                Assert.Equal("0 m", GameRun.Text(Sign));
                ArchiveManager.Instance.GetArchiveData(0).BestDistance = 321;
                ArchiveManager.Instance.SaveArchive();
            }), folder);

            GameRun.Start(folder);
            Engine.Run(1f);
            // The saved 321 is shown only after a second of game time on the later start.
            Assert.Equal("321 m", GameRun.Text(Sign));
            Assert.True(GlobalConfig.LoadComplete);
        }));
    }

    [Fact]
    public void TheFirstStartPlaysTheStoryThenTheLogoAndTheMenu()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.Start(GameRun.NewSaveFolder());
            Engine.Run(3f);
            Assert.True(GameRun.Active(Canvas + "StoryPlayPanel"));
            Assert.False(GameRun.Active(Canvas + "GameReadyPanel"));
            // Five taps page through the story and close it. After the first tap the page shows
            // config text 4, and the distance sign stays hidden.
            for (int page = 1; page <= 5; page++)
            {
                GameRun.Click(Canvas + "StoryPlayPanel");
                Engine.Run(3f);
                if (page == 1) Assert.Equal("But one day the darkness came to the temple", GameRun.Text(Canvas + "StoryPlayPanel/Text"));
                if (page == 1) Assert.False(GameRun.Active(Sign));
            }
            Assert.False(GameRun.Active(Canvas + "StoryPlayPanel"));
            Assert.True(GameRun.Active("MainController/Scenes/GameReadyScene/LoginAnimation/Logo"));
            Assert.True(GameRun.Active(Canvas + "GameReadyPanel"));

            // Tapping the logo dismisses it and brings up Play.
            GameRun.Click("MainController/Scenes/GameReadyScene/LoginAnimation/Logo");
            Engine.Run(3f);
            Assert.False(GameRun.Active("MainController/Scenes/GameReadyScene/LoginAnimation/Logo"));
            Assert.True(GameRun.Active("MainController/Scenes/GameReadyScene/Play"));
        }));
    }

    [Fact]
    public void AStartInSimplifiedChineseShowsTheSimplifiedStoryAndTheChineseLogoCaption()
    {
        GameRun.Isolated(new Action(() =>
        {
            var culture = CultureInfo.CurrentUICulture;
            // The culture is switched before the start, so the language is chosen from it. The
            // finally restores it for later tests.
            CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
            try
            {
                GameRun.Start(GameRun.NewSaveFolder());
                Engine.Run(1f);
                Assert.Equal("善良的精灵曾经安静地生活在森林的深处", GameRun.Text(Canvas + "StoryPlayPanel/Text"));
                // activeSelf is used because the caption's parents may not be active yet.
                Assert.True(GameObject.Find("MainController/Scenes/GameReadyScene").transform.Find("LoginAnimation/Logo/Logo_chs").gameObject.activeSelf);
            }
            finally
            {
                CultureInfo.CurrentUICulture = culture;
            }
        }));
    }

    [Fact]
    public void ALaterStartGoesStraightToTheMenu()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            Assert.False(GameRun.Active(Canvas + "StoryPlayPanel"));
            Assert.Equal("Mode", GameRun.Text(Canvas + "GameReadyPanel/ModeButton/Text"));
        }));
    }

    [Fact]
    public void PlayTappedInItsFirstFiveSecondsDoesNothing()
    {
        GameRun.Isolated(new Action(() =>
        {
            var folder = GameRun.NewSaveFolder();
            // A first start that saves makes the next start a later start without the story.
            GameRun.Isolated(new Action<string>(first => { GameRun.Start(first); ArchiveManager.Instance.SaveArchive(); }), folder);
            GameRun.Start(folder);
            Engine.Run(2f);
            // The tap comes 2 s in, inside the window where Play must be ignored.
            GameRun.Click("MainController/Scenes/GameReadyScene/Play");
            Assert.False(MainController.Instance.InPlayMode);
        }));
    }

    [Fact]
    public void ADragOnTheTitlePansToTheStatueHallAndBackButNotWhileTheModeChoiceIsOpen()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            // The drag from x 200 to 1000 pans to -12.75, and the reverse drag returns to 0.
            Program.Drag(Canvas + "DragScreen", 200, 1000);
            Engine.Run(5f);
            Assert.Equal(-12.75f, Camera.main.transform.position.x);
            Program.Drag(Canvas + "DragScreen", 1000, 200);
            Engine.Run(5f);
            Assert.Equal(0f, Camera.main.transform.position.x);

            GameRun.Click(Canvas + "GameReadyPanel/ModeButton");
            // With the mode choice open, the same drag must leave the camera where it is.
            Program.Drag(Canvas + "DragScreen", 200, 1000);
            Engine.Run(5f);
            Assert.Equal(0f, Camera.main.transform.position.x);

            GameRun.Click(Canvas + "ChooseModePanel/BackButton");
            Program.Drag(Canvas + "DragScreen", 200, 1000);
            Engine.Run(5f);
            Assert.Equal(-12.75f, Camera.main.transform.position.x);
        }));
    }

    [Theory]
    [InlineData("ModeButton", "ChooseModePanel", "BackButton")]
    [InlineData("MissionButton", "MissionPanel", "MissionPanelMission/BackButton")]
    [InlineData("AuthorButton", "AuthorPanel", "Back Button")]
    [InlineData("RuneButton", "RunePanel", "BackButton")]
    public void EachMenuScreenOpensAndItsBackButtonReturnsToTheMenu(string button, string panel, string back)
    {
        GameRun.Isolated(new Action<string, string, string>((button, panel, back) =>
        {
            GameRun.StartAtMenu();
            GameRun.Click(Canvas + "GameReadyPanel/" + button);
            Assert.True(GameRun.Active(Canvas + panel));
            if (panel == "RunePanel")
            {
                // Ten rows are expected, one per three-rune combination of the five runes,
                // although the config holds three level rows for each.
                Assert.Equal(10, GameObject.Find(Canvas + "RunePanel/RuneList").transform.childCount);
            }
            GameRun.Click(Canvas + panel + "/" + back);
            Assert.False(GameRun.Active(Canvas + panel));
            Assert.True(GameRun.Active(Canvas + "GameReadyPanel"));
        }), button, panel, back);
    }

    [Fact]
    public void AFullScreenPanelClosesTheOneBeforeItAndTheNotificationStays()
    {
        GameRun.Isolated(new Action(() =>
        {
            GameRun.StartAtMenu();
            Assert.True(GameRun.Active(Canvas + "NotificationPanel"));
            // ChooseModePanel is expected to close GameReadyPanel but leave NotificationPanel
            // open.
            UIManager.Instance.ShowPanel<ChooseModePanel>();
            Assert.False(GameRun.Active(Canvas + "GameReadyPanel"));
            Assert.True(GameRun.Active(Canvas + "NotificationPanel"));
            // ShopPanel is expected to open without closing ChooseModePanel.
            UIManager.Instance.ShowPanel<ShopPanel>();
            Assert.True(GameRun.Active(Canvas + "ChooseModePanel"));
        }));
    }
}
