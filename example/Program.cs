using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads a scene, runs the player loop and reads one command a line from
/// standard input, printing the screen as text after each.
/// </summary>
public static class Host
{
    static void Main(string[] args)
    {
        Load(args.FirstOrDefault() ?? "board");
        Console.Write(Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
            Console.Write(Screen());
        }
    }

    /// <summary>Loads the scene "board", "hud" or "effects" and runs its first frame.</summary>
    public static void Load(string scene)
    {
        PlayerLoop.Reset();
        switch (scene)
        {
            case "board": Scenes.Board(); break;
            case "hud": Scenes.Hud(); break;
            case "effects": Scenes.Effects(); break;
            default: throw new ArgumentException("no scene " + scene + ": board, hud or effects");
        }
        PlayerLoop.Frame();
    }

    /// <summary>Runs one command; each is one frame, but wait, which runs frames for its seconds.</summary>
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null: break;
            case "click": Cell(int.Parse(words[1]), int.Parse(words[2])).SendMessage("OnMouseDown"); break;
            case "key": Input.PressKey(words[1]); break;
            case "gui": Input.Click(Number(words[1]), Number(words[2])); break;
            case "send": (GameObject.Find(words[1]) ?? throw new ArgumentException("no object " + words[1])).SendMessage(words[2]); break;
            case "wait":
                for (int i = 1; i < Math.Round(Number(words[1]) / PlayerLoop.frameTime); i++)
                    PlayerLoop.Frame();
                break;
            default: throw new ArgumentException("commands: click H W, key K, gui X Y, send OBJECT METHOD, wait S");
        }
        PlayerLoop.Frame();
    }

    /// <summary>The log, every Text, the board as rows of . B R, and the other live objects.</summary>
    public static string Screen()
    {
        var screen = new StringBuilder();
        foreach (var line in Debug.lines)
            screen.AppendLine("log: " + line);
        Debug.lines.Clear();
        if (Time.timeScale != 1)
            screen.AppendLine("time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        var texts = UnityEngine.Object.FindObjectsOfType<Text>(true);
        if (texts.Length > 0)
            screen.AppendLine(string.Join(" | ", texts.Select(t => t.gameObject.name + ": " + t.text)));
        if (UnityEngine.Object.FindObjectsOfType<chessScript>().Length > 0)
            for (int h = 1; h <= 7; h++)
                screen.AppendLine(string.Concat(Enumerable.Range(1, 7).Select(w => Cell(h, w).name[0] switch { 'b' => 'B', 'r' => 'R', _ => '.' })));
        foreach (var gameObject in UnityEngine.Object.FindObjectsOfType<GameObject>(true))
        {
            if (gameObject.GetComponent<Text>() != null || gameObject.GetComponent<chessScript>() != null)
                continue;
            var emitters = gameObject.GetComponents<ParticleEmitter>();
            screen.AppendLine(gameObject.name + " " + gameObject.transform.position
                + (gameObject.transform.eulerAngles != new Vector3() ? " rot " + gameObject.transform.eulerAngles : "")
                + (gameObject.activeSelf ? "" : " inactive")
                + (emitters.Length == 0 ? "" : emitters.Any(e => e.emit) ? " emitting" : " stopped"));
        }
        return screen.AppendLine().ToString();
    }

    /// <summary>The board cell at row h, column w: the object at the spot NewMap lays it out at.</summary>
    static GameObject Cell(int h, int w)
    {
        var spot = GameObject.Find("gm").transform.position + new Vector3(h * 100 + 200, -210, w * 100 - 200);
        return UnityEngine.Object.FindObjectsOfType<chessScript>().Select(c => c.gameObject).FirstOrDefault(g => g.transform.position == spot)
            ?? throw new ArgumentException("no cell at " + h + " " + w);
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);
}
