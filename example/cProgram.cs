// The start: plays the game from the Logo scene, reading commands from standard input, one a line.
using System;
using System.Globalization;
using UnityEngine;

public static class cProgram
{
    const string m_help = "commands: wait S | down KEY | up KEY | press KEY | click PATH | show | quit";

    public static void Main()
    {
        cScenes.register();
        cHost.loadScene("Logo");
        Console.WriteLine(m_help);
        string line;
        // Reading stops at a quit or at the end of input; after end of input a quit still runs
        // below.
        while (!cHost.m_isQuit && (line = Console.ReadLine()) != null)
        {
            // Split in two at most, so an argument keeps its inner spaces.
            string[] words = line.Trim().Split(' ', 2);
            string arg = words.Length > 1 ? words[1].Trim() : "";
            try
            {
                runCommand(words[0], arg);
            }
            catch (Exception e)
            {
                // A bad number or key name only prints its exception, and reading goes on.
                Console.WriteLine(e);
            }
        }
        if (!cHost.m_isQuit)
        {
            runCommand("quit", "");
        }
    }

    static void runCommand(string command, string arg)
    {
        switch (command)
        {
            case "wait":
                cHost.runFrames(float.Parse(arg, CultureInfo.InvariantCulture));
                break;
            case "down":
                cHost.keyDown(Enum.Parse<KeyCode>(arg));
                break;
            case "up":
                cHost.keyUp(Enum.Parse<KeyCode>(arg));
                break;
            case "press":
                cHost.keyDown(Enum.Parse<KeyCode>(arg));
                // One frame passes between down and up, so the key is seen held.
                cHost.frame();
                cHost.keyUp(Enum.Parse<KeyCode>(arg));
                break;
            case "click":
                if (!cHost.click(arg))
                {
                    Console.WriteLine("No active object at " + arg);
                }
                cHost.frame();
                break;
            case "show":
                Console.Write(cHost.show());
                break;
            case "quit":
                Application.Quit();
                cHost.frame();
                break;
            case "":
                break;
            default:
                Console.WriteLine(m_help);
                break;
        }
    }
}
