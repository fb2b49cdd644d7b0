using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

// Each test starts the example host afresh, with the game's static state as a new run has it.
public abstract class GameTest
{
    static StringWriter output;

    protected GameTest()
    {
        Player.shield = Player.mushroom = Player.banana = Player.rock = Player.poin = Player.counter = 0;
        StageSelection.level2 = StageSelection.level3 = false;
        LanguageManager.isIndonesia = AudioManager.isBreakBackground = false;
    }

    // Starts the host, in the given scene if any, runs the typed commands and returns what was printed.
    protected static string Play(string commands, string scene = null)
    {
        output = new StringWriter();
        Console.SetOut(output);
        Host.Start();
        if (scene != null)
        {
            SceneManager.LoadScene(scene);
            Engine.Frame();
        }
        return Do(commands);
    }

    // Runs more commands in the same session.
    protected static string Do(string commands)
    {
        int from = output.ToString().Length;
        Host.Run(new StringReader(commands));
        return output.ToString()[from..];
    }

    // What each `look` printed, starting with the scene's name.
    protected static string[] Looks(string printed) => printed.Split("scene: ")[1..];
}
