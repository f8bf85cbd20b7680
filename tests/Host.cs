// The tests' helper: a fresh launch of the game through the example host, and its typed commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Host
{
    // A launch as the app starts, with its own PlayerPrefs file holding these lines; null keeps the
    // file of the run before, as a relaunch does.
    public static void Launch(string prefs = "firstPlay 0")
    {
        Player.Reset();
        if (prefs != null)
        {
            PlayerPrefs.path = Path.GetTempFileName();
            File.WriteAllText(PlayerPrefs.path, prefs.Replace(", ", "\n"));
        }
        GameController.Instance = null;
        Scenes.Start();
        // MyClass as the app starts.
        (MyClass.score, MyClass.bestScore, MyClass.gameState, MyClass.gameMode) = (new int[4], new int[4], GameState.Load, 0);
        (MyClass.isGuiding, MyClass.autoSaveState, MyClass.firstPlay) = (false, 0, 1);
        (MyClass.soundEnable, MyClass.musicEnable, MyClass.secondaryMenuClickEnable) = (true, true, false);
        Player.Frame();
    }

    // A launch into the menu, then a game of that mode's button, its blocks landed.
    public static void Play(string button = "StartButton")
    {
        Launch();
        if (button != "StartButton")
            Do("tap ModeButton", "wait 0.6");
        Do("tap " + button, "wait 1.6");
    }

    public static string Do(params string[] commands) => string.Concat(commands.Select(Program.Run));

    // Select the group at x y, merge it there, and let the columns fall.
    public static void Merge(int x, int y) => Do($"tap {x} {y}", $"tap {x} {y}", "wait 0.7");

    public static GameController Game => GameController.Instance;

    public static Block At(int x, int y) => Game.GameBlocks[x, y].GetComponent<Block>();

    public static int[] Values => Game.GameBlocks.Cast<GameObject>().Select(b => b.GetComponent<Block>().blockValue).OrderBy(v => v).ToArray();

    // Sets the board's values, its rows given top first.
    public static void Board(params string[] rows)
    {
        for (int j = 0; j < MyClass.row; j++)
        {
            int[] values = rows[MyClass.row - 1 - j].Split(' ').Select(int.Parse).ToArray();
            for (int i = 0; i < MyClass.colume; i++)
                At(i, j).blockValue = values[i];
        }
    }

    // No touching pair, but for the two 9s at the top left.
    public static readonly string[] LastPair = { "9 9 7 8 7", "8 7 8 7 8", "7 8 7 8 7", "8 7 8 7 8", "7 8 7 8 7" };

    // No touching pair, but for the two of that value at the top left; no block dealt beside them makes one.
    public static string[] Stuck(int value) => new[] { $"{value} {value} 9 8 9", "8 9 8 9 8", "9 8 9 8 9", "8 9 8 9 8", "9 8 9 8 9" };

    public static bool Active(string name) => GameObject.Find(name) != null;

    public static string Sprite(string name) => GameObject.Find(name).GetComponent<UnityEngine.UI.Image>().sprite.name;

    public static AudioSource Music => GameObject.Find("BackGroundPlayer").audio;

    // What the stand-ins of the ad and analytics services print meanwhile.
    public static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }
}
