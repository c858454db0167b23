/*
 * Drives the menus as a player would: the splash's timing and bike pick, the progress file, which
 * bikes and levels open, the garage, the exit and quit pages, screenshots, and the end of a won
 * race. A click sends OnClick and then runs one frame, so its effects are in place before the
 * asserts.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class cMenuTests : cGameTest
{
    [Theory]
    [InlineData(-1, 1)]
    [InlineData(10, 4)]
    public void splashPicksHighestUnlockedBikeThenOpensMenu(int progress, int bike)
    {
        if (progress >= 0)
            cBikeGlobal.saveProgress(progress);
        cHost.loadScene("Logo");
        // 2.9 seconds is 174 frames and the menu is not up yet; 0.2 more is 12 frames, 186 in all,
        // by which it must be shown.
        cHost.runFrames(2.9f);
        Assert.False(isShown("Menu"));
        cHost.runFrames(0.2f);
        Assert.True(isShown("Menu/Main/Start"));
        Assert.Equal(bike, cBikeGlobal.m_curBikeIndex);
        Assert.Contains("Analytics started", m_out.ToString());
    }

    [Fact]
    public void progressIsSavedAndAMissingFileReadsAsZero()
    {
        // Reading before any save gives 0 and still leaves a progress.xml behind.
        Assert.Equal(0, cBikeGlobal.loadProgress());
        Assert.True(File.Exists(cHost.m_dataPath + "/progress.xml"));
        cBikeGlobal.saveProgress(7);
        Assert.Equal(7, cBikeGlobal.loadProgress());
    }

    [Fact]
    public void bikesOpenEveryThirdLevel()
    {
        // The asserts fit level / 3 + 1 for levels that are multiples of 3: 12 / 3 + 1 = 5; level
        // 2 opens nothing and gives -1.
        Assert.Equal(-1, cBikeGlobal.isOpenBike(2));
        Assert.Equal(2, cBikeGlobal.isOpenBike(3));
        Assert.Equal(5, cBikeGlobal.isOpenBike(12));
        Assert.Equal(9, cBikeGlobal.isOpenBike(24));
        Assert.Equal(1, cBikeGlobal.numBikesUnlocked(0));
        Assert.Equal(1, cBikeGlobal.numBikesUnlocked(2));
        Assert.Equal(2, cBikeGlobal.numBikesUnlocked(3));
        Assert.Equal(4, cBikeGlobal.numBikesUnlocked(10));
        // Thirty levels would give 11 by the same count, yet nine bikes is the most.
        Assert.Equal(9, cBikeGlobal.numBikesUnlocked(30));
    }

    [Fact]
    public void exitFromMenuOpensTheFirstPage()
    {
        cHost.loadScene("Logo");
        cHost.runFrames(3.1f);
        click("Exit");
        // The frame run by click is the one that sees the quit request, so m_isQuit is already
        // true here.
        Assert.True(cHost.m_isQuit);
        Assert.Contains("dirt-bikes-super-racing.html", m_out.ToString());
    }

    [Fact]
    public void quitFromARaceOpensTheCancelPage()
    {
        cHost.loadScene("Logo");
        cHost.loadScene("GenerateLevel");
        cHost.runFrames(1f);
        Application.Quit();
        // This frame sends OnApplicationQuit to every active object of the race, and it is one of
        // them that prints the cancel page.
        cHost.frame();
        Assert.Contains("dirt-bikes-super-racing_cancel.html", m_out.ToString());
    }

    [Fact]
    public void screenshotsAreNumberedAcrossScenes()
    {
        cHost.loadScene("Logo");
        press(KeyCode.H);
        cHost.runFrames(3.1f);
        press(KeyCode.H);
        Assert.True(File.Exists(cHost.m_dataPath + "/scr00.png"));
        // The screenshot count goes on across the load from Logo to Menu, so the second shot is
        // scr01 and does not overwrite scr00.
        Assert.True(File.Exists(cHost.m_dataPath + "/scr01.png"));
    }

    [Fact]
    public void levelSelectShowsFinishedLevelsAndTheNext()
    {
        cBikeGlobal.saveProgress(4);
        cHost.loadScene("Menu");
        cHost.frame();
        click("Start");
        // With progress 4, levels 1 to 5 are shown, the finished ones and the next, and 6 onwards
        // are not.
        Assert.True(isShown("01/Button"));
        Assert.True(isShown("05/Button"));
        Assert.False(isShown("06/Button"));
        Assert.False(isShown("30/Button"));
    }

    [Fact]
    public void levelButtonsStartTheirLevelAndLevelOneShowsHelpFirst()
    {
        cBikeGlobal.saveProgress(4);
        cHost.loadScene("Menu");
        cHost.frame();
        click("Start");
        click("05/Button");
        Assert.Equal(5, cBikeGlobal.m_currentLevel);
        Assert.True(isShown("Game"));

        cHost.loadScene("Menu");
        cHost.frame();
        click("Start");
        click("01/Button");
        // Level 1's button opens the help first; only its Continue starts the race.
        Assert.False(isShown("Game"));
        click("Help/Continue");
        Assert.Equal(1, cBikeGlobal.m_currentLevel);
        Assert.True(isShown("Game"));
    }

    [Fact]
    public void garageUnlocksBikesAndStoresTheOneChosen()
    {
        cBikeGlobal.saveProgress(10);
        cBikeGlobal.m_curBikeIndex = 2;
        cHost.loadScene("Menu");
        cHost.frame();
        click("Garage");
        // Progress 10 opens bikes 1 to 4, so bike 4 has no lock and bike 5 has one.
        Assert.False(isShown("Bike4/Lock"));
        Assert.True(isShown("Bike5/Lock"));
        Assert.True(find<UICheckbox>("Bike2/Button").isChecked);
        click("Bike3/Button");
        Assert.Equal(3, cBikeGlobal.m_curBikeIndex);
        // Picking bike 3 must uncheck each of the other eight, bike 2 chosen before included.
        for (int i = 1; i <= 9; i++)
            Assert.Equal(i == 3, find<UICheckbox>("Bike" + i + "/Button").isChecked);
    }

    [Fact]
    public void wonLevelContinuesToLevelSelectAndShowsTheInterstitialOnce()
    {
        startRace(2);
        press(KeyCode.O);
        cHost.runFrames(1.1f);
        // The click asserts that it finds LevelDone/Continue, so the panel must be up 1.1 seconds
        // after O.
        click("LevelDone/Continue");
        cHost.frame();
        Assert.True(isShown("LevelSelect/Back"));
        // Winning level 2 opens level 3 and not 4.
        Assert.True(isShown("03/Button"));
        Assert.False(isShown("04/Button"));
        cHost.loadScene("Menu");
        cHost.frame();
        // Exactly one interstitial line over the continue and the later load of Menu.
        Assert.Single(Regex.Matches(m_out.ToString(), "Interstitial shown"));
    }
}
