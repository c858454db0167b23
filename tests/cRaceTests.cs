/*
 * Plays races through scenes and keys: music and analytics at the start, the start's timers, a
 * whole ride won or lost, a crash from a wheelie, nitro, the chosen bike, AI speed and pause.
 * startRace runs 6.1 seconds so that the racers have been let go before each test acts.
 */
using UnityEngine;
using Xunit;

public class cRaceTests : cGameTest
{
    [Fact]
    public void raceStartPlaysTheLevelsMusicAndSendsLevelStart()
    {
        startRace(4);
        cGameMusic music = find<cGameMusic>("Music");
        // Level 4 plays the clip at index 1 of the music's list.
        Assert.Same(music.m_clips[1], music.m_source.clip);
        Assert.Contains("Analytics event: levelStart04", m_out.ToString());
    }

    [Fact]
    public void counterAndConditionMessageGoAwayOnTheirTimers()
    {
        cHost.loadScene("GenerateLevel");
        cHost.runFrames(1f);
        Assert.True(isShown("UI/Condition3"));
        cHost.runFrames(2f);
        Assert.True(isShown("UI/Counter"));
        cHost.runFrames(3.1f);
        // By 6.1 seconds Condition3 is hidden but still a child of UI, while Counter is gone.
        Assert.False(isShown("UI/Condition3"));
        Assert.NotNull(cHost.find("UI").transform.Find("Condition3"));
        // Transform.Find also reaches inactive children, so null means Counter was removed, not
        // just hidden.
        Assert.Null(cHost.find("UI").transform.Find("Counter"));
        cHost.find("UI").transform.Find("Condition3").gameObject.SetActive(true);
        cHost.runFrames(2.9f);
        // Turned on again, Condition3 stays for about three more seconds: shown at 2.9, hidden at
        // 3.1, so its timer starts over on each enable.
        Assert.True(isShown("UI/Condition3"));
        cHost.runFrames(0.2f);
        Assert.False(isShown("UI/Condition3"));
    }

    [Fact]
    public void ridingLevelTwoWithUpHeldWinsIt()
    {
        startRace(2);
        cHost.keyDown(KeyCode.UpArrow);
        // runUntil checks every half second, 30 frames, and fails the test if LevelDone is not up
        // within 120 seconds.
        runUntil(() => isShown("LevelDone"), 120f);
        // The place text starts with the place's digit, as in "4/4"; 1 to 3 counts as a win.
        Assert.InRange(find<UILabel>("UI/Place").text[0], '1', '3');
        Assert.Equal(2, cBikeGlobal.loadProgress());
        Assert.Contains("Analytics event: levelStart02", m_out.ToString());
    }

    [Fact]
    public void ridingAfterTheOthersHaveFinishedFailsAndRetryRestarts()
    {
        startRace(2);
        cLevelGenerator level = find<cLevelGenerator>("Level");
        // The player stays put until all three AI racers are past the end, so the player can only
        // come fourth.
        runUntil(() => cHost.find("Racer #1_").transform.position.x > level.getEndX()
            && cHost.find("Racer #2_").transform.position.x > level.getEndX()
            && cHost.find("Racer #3_").transform.position.x > level.getEndX(), 150f);
        cHost.keyDown(KeyCode.UpArrow);
        runUntil(() => isShown("LevelFail"), 120f);
        Assert.Equal("4/4", find<UILabel>("UI/Place").text);
        GameObject game = cHost.find("Game");
        click("LevelFail/Retry");
        Assert.NotSame(game, cHost.find("Game"));
    }

    [Fact]
    public void aWheelieHeldTooLongTurnsThePlayerOverAndReplacesTheBike()
    {
        startRace(1);
        GameObject bike = cHost.find("Player_");
        cHost.keyDown(KeyCode.LeftArrow);
        cHost.runFrames(1f);
        cHost.keyUp(KeyCode.LeftArrow);
        Assert.Contains("Play: die", m_out.ToString());
        // A second of LeftArrow turns the bike over, and the Player_ found afterwards is a new
        // object.
        Assert.NotSame(bike, cHost.find("Player_"));
    }

    [Fact]
    public void fullNitroShowsTheHelpAndSpaceBurnsIt()
    {
        startRace(1);
        // After the 6.1 second start, nitro help is not up at 9.5 more seconds but is by 10.1.
        cHost.runFrames(9.5f);
        Assert.False(isShown("NitroHelp"));
        cHost.runFrames(0.6f);
        Assert.True(isShown("NitroHelp"));
        Assert.False(isShown("Player_/FX_Nitro"));
        press(KeyCode.Space);
        Assert.True(isShown("Player_/FX_Nitro"));
    }

    [Fact]
    public void theChosenBikeRidesWithItsSprite()
    {
        cBikeGlobal.m_curBikeIndex = 9;
        startRace(1);
        Assert.Equal("bike9", find<SpriteRenderer>("Player_").sprite.name);
    }

    [Fact]
    public void anAIRacerAheadOfThePlayerSlowsToItsMinimumSpeed()
    {
        startRace(2);
        CarController2D ai = find<CarController2D>("Racer #1_");
        cHost.runFrames(1f);
        float x = ai.transform.position.x;
        cHost.runFrames(1f);
        // In 60 frames, one second, the AI moves its minimum speed within 0.1, as the player, who
        // has not moved, is behind it.
        Assert.InRange(ai.transform.position.x - x, ai.m_racer.m_bikeParams.m_minSpeed - 0.1f, ai.m_racer.m_bikeParams.m_minSpeed + 0.1f);
    }

    [Fact]
    public void pauseStopsTimeAndItsButtonsAnswer()
    {
        startRace(1);
        cHost.keyDown(KeyCode.UpArrow);
        click("UI/Pause");
        Assert.Equal(0f, Time.timeScale);
        float x = cHost.find("Player_").transform.position.x;
        cHost.runFrames(1f);
        // With timeScale 0 each frame's deltaTime is 0 too, so the player stays put though UpArrow
        // is held.
        Assert.Equal(x, cHost.find("Player_").transform.position.x);
        click("Pause/Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(isShown("UI/Pause/Resume"));

        GameObject game = cHost.find("Game");
        click("UI/Pause");
        click("Pause/Restart");
        // Restart builds a new Game and sets time running again; Menu below does the same.
        Assert.NotSame(game, cHost.find("Game"));
        Assert.Equal(1f, Time.timeScale);

        click("UI/Pause");
        click("Pause/Menu");
        Assert.True(isShown("Menu/Main"));
        Assert.Equal(1f, Time.timeScale);
    }
}
