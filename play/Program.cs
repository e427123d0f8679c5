// The start: it does the engine host's part. It builds the scenes (Scenes.cs), reads one command a
// line, runs one second of game time in frames after each and prints the screen.
using System;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

Play.Begin();
Console.WriteLine(Play.Screen());
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
    Console.WriteLine(Play.Run(line));

public static class Play
{
    const int second = 10;
    static int frames;

    /// <summary>
    /// Starts at scene 0 and runs its first second.
    /// </summary>
    public static void Begin()
    {
        Engine.build = Scenes.Build;
        Engine.Load(0);
        Second();
    }

    /// <summary>
    /// Runs one command and the rest of its second, and returns the screen; an unknown command or a
    /// bad cell gets one line and changes nothing.
    /// </summary>
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault() ?? "";
        string rest = line.Trim().Substring(command.Length).Trim();
        int[] cell = words.Skip(1).Select(w => int.TryParse(w, out int n) ? n : int.MinValue).ToArray();
        bool cells = !cell.Contains(int.MinValue);
        switch (command)
        {
            case "click":
                if (!cells || cell.Length != 2)
                    return "bad cell: " + rest;
                Point(cell[0], cell[1]);
                Hold(true);
                Hold(false);
                break;
            case "drag":
                if (!cells || cell.Length != 4)
                    return "bad cell: " + rest;
                Point(cell[0], cell[1]);
                Hold(true);
                Point(cell[2], cell[3]);
                Hold(true);
                Hold(false);
                break;
            case "hover":
                if (!cells || cell.Length != 2)
                    return "bad cell: " + rest;
                Point(cell[0], cell[1]);
                break;
            case "press":
                GameObject button = GameObject.Find(rest);
                if (button == null || button.GetComponent<Button>() == null)
                    return "no button: " + rest;
                EventSystem.current.currentSelectedGameObject = button;
                Engine.Safe(button.GetComponent<Button>().onClick);
                break;
            case "key":
                if (!Enum.TryParse(rest, out KeyCode key) || !Enum.IsDefined(key))
                    return "unknown key: " + rest;
                Engine.key = key;
                Frame();
                Engine.key = null;
                break;
            default:
                return "unknown command: " + line;
        }
        Second();
        return Screen();
    }

    // The pointer on the centre of cell (x, y).
    static void Point(int x, int y) => Input.mousePosition = new Vector3(x + .5f, y + .5f);

    static void Hold(bool held)
    {
        Engine.mouseHeld = held;
        Frame();
    }

    static void Frame()
    {
        Engine.Frame();
        frames++;
    }

    static void Second()
    {
        while (frames < second)
            Frame();
        frames = 0;
    }

    /// <summary>
    /// The scene number, each active object that draws, the sounds played since the last command and
    /// the cursor texture.
    /// </summary>
    public static string Screen()
    {
        var screen = new StringBuilder($"scene {Engine.scene}\n");
        foreach (GameObject g in Engine.objects.Where(g => g.activeInHierarchy))
        {
            SpriteRenderer art = g.GetComponent<SpriteRenderer>();
            TMP_Text text = g.GetComponent<TMP_Text>();
            if (art == null && text == null)
                continue;
            Transform parent = g.transform.parent;
            Vector3Int at = Vector3Int.FloorToInt(g.transform.position);
            screen.Append(parent == null ? g.name : parent.name + "/" + g.name).Append($" ({at.x}, {at.y})");
            if (art != null)
                screen.Append($" {art.sprite?.name} {Colour(art.color)}");
            if (text != null)
                screen.Append($" \"{text.text}\"");
            screen.AppendLine();
        }
        screen.AppendLine("sounds: " + string.Join(", ", Engine.sounds));
        Engine.sounds.Clear();
        return screen.Append("cursor: " + (Engine.cursor?.name ?? "none")).ToString();
    }

    static readonly (string name, Color colour)[] colours =
        { ("white", Color.white), ("black", Color.black), ("red", Color.red), ("green", Color.green), ("blue", Color.blue) };

    static string Colour(Color c)
    {
        string name = colours.FirstOrDefault(k => k.colour.r == c.r && k.colour.g == c.g && k.colour.b == c.b).name ?? $"rgb({c.r}, {c.g}, {c.b})";
        return c.a < 1 ? $"{name} {c.a}" : name;
    }
}
