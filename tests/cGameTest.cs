using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh as the start does, with the example's scenes, an empty data
/// folder and the printed lines caught.
/// </summary>
public abstract class cGameTest : IDisposable
{
    protected StringWriter m_out = new StringWriter();

    protected cGameTest()
    {
        cHost.reset();
        cHost.m_dataPath = Directory.CreateTempSubdirectory().FullName;
        Console.SetOut(m_out);
        cScenes.register();
        cBikeGlobal.m_currentLevel = 1;
        cBikeGlobal.m_curBikeIndex = 1;
        cBikeGlobal.m_curMenu = 0;
        cBikeGlobal.m_isExitFromMenu = false;
        cBikeGlobal.m_isNeedShowAds = false;
    }

    public void Dispose()
    {
        Directory.Delete(cHost.m_dataPath, true);
    }

    protected static T find<T>(string path) where T : class
    {
        return cHost.find(path).GetComponent<T>();
    }

    protected static bool isShown(string path)
    {
        return cHost.find(path) != null;
    }

    protected static void click(string path)
    {
        Assert.True(cHost.click(path), path);
        cHost.frame();
    }

    protected static void press(KeyCode key)
    {
        cHost.keyDown(key);
        cHost.frame();
        cHost.keyUp(key);
    }

    /// <summary>
    /// Loads the race of level lvl and runs it until the countdown has let the racers go.
    /// </summary>
    protected static void startRace(int lvl)
    {
        cBikeGlobal.m_currentLevel = lvl;
        cHost.loadScene("GenerateLevel");
        cHost.runFrames(6.1f);
    }

    protected static void runUntil(Func<bool> isDone, float seconds)
    {
        for (; seconds > 0 && !isDone(); seconds -= 0.5f)
        {
            cHost.runFrames(0.5f);
        }
        Assert.True(isDone());
    }
}
