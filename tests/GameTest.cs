using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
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

    // Starts a level past its explanation, with the player's first input cooldown run out.
    protected static string Level(string commands, int level = 1) =>
        Play("wait 0.1\nsend Explanation next\nsend Explanation next\nwait 0.6\n" + commands, "Level" + level);

    // Presses the button of the right, or a wrong, answer to the question shown (answers are A..E in order).
    protected static string Answer(bool right)
    {
        int n = int.Parse(Regex.Match(Do("look"), @"Question sprite=\D+(\d)").Groups[1].Value);
        return Do("send QuestionController Button" + "ABCDE"[right ? n - 1 : n % 5] + "\nwait 0.1\nlook");
    }

    protected static (float x, float y) Pos(string look, string name)
    {
        var m = Regex.Match(look, Regex.Escape(name) + @" pos=\(([-\d.]+), ([-\d.]+)\)");
        return (float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture));
    }

    // What each `look` printed, starting with the scene's name.
    protected static string[] Looks(string printed) => printed.Split("scene: ")[1..];
}
