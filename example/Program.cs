// The example host: it does the Unity player's part, then plays the game from typed commands, one a
// line: tap NAME, tap X Y, wait SECONDS, show, quit.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        // The Load scene's frame, which opens the next scene.
        Player.Frame();
        string line;
        // Input ends at the end of the stream or at a line that trims to quit; either way
        // Player.Quit runs next and writes PlayerPrefs.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            Console.Write(Run(line));
        Player.Quit();
    }

    public static string Run(string line)
    {
        // Only spaces split words and runs of them count as one, so a blank line gives no words
        // and FirstOrDefault yields the null case below.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                return "";
            case "tap" when words.Length == 3:
                // Blocks exist only in the Game scene; elsewhere blocks stays null and any X Y
                // gets the no-block reply.
                GameObject[,] blocks = Player.scene == "Game" ? GameController.Instance.GameBlocks : null;
                // Both words must be integer text, since int.Parse throws on anything else.
                int x = int.Parse(words[1]), y = int.Parse(words[2]);
                // X is the column and Y the row, with row 0 printed last by Show, so tap 0 0 is
                // the bottom-left block.
                if (blocks == null || x < 0 || y < 0 || x >= MyClass.colume || y >= MyClass.row)
                    return "no block at " + x + " " + y + "\n";
                return Player.Tap(blocks[x, y]) ? "" : "not clickable\n";
            case "tap" when words.Length == 2:
                // Find returns the first active object with that name, so where several share one,
                // as MenuButton does in the pause and result panels, the earliest-made active one
                // is tapped.
                GameObject target = GameObject.Find(words[1]);
                if (target == null)
                    return "no active " + words[1] + "\n";
                return Player.Tap(target) ? "" : words[1] + " is not interactable\n";
            case "wait" when words.Length == 2:
                // Read with the invariant culture, so 0.5 means half a second in any locale; Wait
                // runs whole 1/60-second frames, 30 for 0.5.
                Player.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                return "";
            case "show":
                return Show();
            default:
                return "commands: tap NAME | tap X Y | wait SECONDS | show | quit\n";
        }
    }

    // What the screen shows: the state, the board (top row first, a selected block marked *), and
    // each active panel, text, slider and image.
    public static string Show()
    {
        var screen = new StringBuilder();
        screen.AppendLine($"scene {Player.scene}, state {MyClass.gameState}, mode {MyClass.gameMode}, score {MyClass.score[MyClass.gameMode]}, best {MyClass.bestScore[MyClass.gameMode]}");
        if (Player.scene == "Game" && GameController.Instance.GameBlocks != null)
            for (int j = MyClass.row - 1; j >= 0; j--)
                screen.AppendLine(string.Concat(Enumerable.Range(0, MyClass.colume).Select(i =>
                {
                    Block block = GameController.Instance.GameBlocks[i, j].GetComponent<Block>();
                    // Each cell is five characters, the value padded to four and a star or a
                    // space, so a selected 3 prints as three spaces, 3 and a star.
                    return block.blockValue.ToString().PadLeft(4) + (block.blockSelectedState == 1 ? "*" : " ");
                })));
        // Blocks are left out because the board rows above already show them.
        foreach (GameObject go in Player.Objects.Where(go => go.GetComponent<Block>() == null))
        {
            if (go.GetComponent<SecondaryMenu>() != null)
                screen.AppendLine($"{go.name}: panel");
            if (go.GetComponent<Text>() is Text text)
                screen.AppendLine($"{go.name}: \"{text.text}\"");
            if (go.GetComponent<Slider>() is Slider slider)
                screen.AppendLine($"{go.name}: {slider.value.ToString("0.00", CultureInfo.InvariantCulture)}");
            if (go.GetComponent<Image>() is Image image && image.enabled)
                screen.AppendLine($"{go.name}: {image.sprite?.name ?? "image"}");
        }
        return screen.ToString();
    }
}
