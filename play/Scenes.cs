// The scenes of the build, made in code with the objects, components and field values that the editor
// would have saved in the engine's scene files, which are not part of the project. Art and sound are
// blank placeholders: named sprites and clips.
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public static class Scenes
{
    public static void Build(int n)
    {
        // In the two levels the panels start closed, for GameManager's intro to open them.
        SceneChange scenes = Events(n == 1 || n == 2);
        switch (n)
        {
            case 0:
                UiButton("PLAY", 2).onClick = scenes.PLAY;
                UiButton("Level 1", 1).onClick = scenes.SELECTLEVEL;
                UiButton("Level 2", 0).onClick = scenes.SELECTLEVEL;
                UiButton("Maker 3", -1).onClick = scenes.SELECTLEVEL;
                UiButton("QUIT", -2).onClick = scenes.QUIT;
                break;
            case 1:
                SquadLevel();
                break;
            case 2:
                DragLevel();
                break;
            case 3:
                Maker();
                break;
            case 4:
            case 5:
                Obj("Result", 0, 2).AddComponent<TextMeshPro>().text = n == 4 ? "Team 1 wins" : "Team 2 wins";
                UiButton("BACKTOTITLE", 0).onClick = scenes.BACKTOTITLE;
                break;
        }
    }

    static SceneChange Events(bool closed)
    {
        int x = closed ? 4 : 12;
        var g = new GameObject("EventSystem");
        g.AddComponent<EventSystem>();
        return Set(g.AddComponent<SceneChange>(), "_leftTrans", Obj("Left panel", -x, 0, "panel"), "_rightTrans", Obj("Right panel", x, 0, "panel"),
            "_curve", new AnimationCurve(), "transSound", Sound(g, "transition"), "reverseSound", Sound(g, "reverse"));
    }

    /// <summary>
    /// Three squads a team in two facing rows, one action menu for all, a capture point and the End
    /// button.
    /// </summary>
    static void SquadLevel()
    {
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        var troop = new Troop
        {
            name = "Soldiers", maxHealth = 3, attack = 1, moveSpeed = 2, atkLimit = 1,
            sprites = Enumerable.Range(1, 4).Select(i => new Sprite { name = "squad" + i }).ToArray()
        };
        GameObject menu = Obj("Menu", 0, -5);
        int x = 0;
        foreach (string name in new[] { "Move", "Battle", "Uppies" })
        {
            GameObject button = Obj(name, x++, -5, name.ToLower(), menu, -5);
            button.tag = name.ToLower();
            button.AddComponent<BoxCollider2D>();
            button.AddComponent<MenuButtons>();
        }
        GameObject vail = Obj("Vail", 2, -5, "vail", menu, -6);
        vail.AddComponent<BoxCollider2D>();
        vail.SetActive(false);
        menu.SetActive(false);

        GameObject[] Team(string tag, int y, params int[] sizes) => sizes.Select((size, i) =>
        {
            GameObject g = Obj((tag == "Team1" ? "A" : "B") + (i + 1), 2 * i, y);
            g.tag = tag;
            g.AddComponent<BoxCollider2D>();
            Squad squad = g.AddComponent<Squad>();
            squad.troop = troop;
            squad.squadNum = size;
            squad.vail = vail;
            squad._actionMenu = menu;
            squad._audioSource = g.AddComponent<AudioSource>();
            squad._addTroop = Clip("add");
            squad._subTroop = Clip("hit");
            squad._moveSquad = Clip("move");
            squad._clickSquad = Clip("click");
            Set(squad, "art", Obj("art", 2 * i, y, "squad" + size, g).GetComponent<SpriteRenderer>(), "canMoveArt", new Sprite { name = "tile" });
            return g;
        }).ToArray();
        manager.Team1 = Team("Team1", 0, 1, 2, 3);
        manager.Team2 = Team("Team2", 1, 1, 1, 2);
        manager.currentTarget = manager.Team1[0];

        GameObject point = Obj("Point", 2, -1, "point");
        Set(point.AddComponent<CapturePoints>(), "roundsNeeded", 2, "captureLevel", new[] { Obj("Pip1", 6, -1, "pip", point), Obj("Pip2", 7, -1, "pip", point) });
        manager.capturePoints = new[] { point };

        SpriteRenderer[] Markers(string team, int column) => Enumerable.Range(1, 3).Select(i =>
        {
            SpriteRenderer marker = Obj(team + " point " + i, column, 3 - i, "marker").GetComponent<SpriteRenderer>();
            marker.color = Color.black;
            return marker;
        }).ToArray();
        manager._vicPointsT1 = Markers("Team1", -4);
        manager._vicPointsT2 = Markers("Team2", 10);

        Button end = UiButton("End", -7);
        buttonStuff endTurn = end.gameObject.AddComponent<buttonStuff>();
        endTurn.textMeshPro = end.GetComponent<TMP_Text>();
        endTurn.textMeshPro.text = "Player 1";
        end.onClick = endTurn.End;
    }

    /// <summary>
    /// Two teams of three troops spawned five cells apart from a hidden troop prefab, the Undo and
    /// End Turn buttons, and the cursor over the ground tilemap.
    /// </summary>
    static void DragLevel()
    {
        new GameObject("GameManager").AddComponent<GameManager>().CurrentPlayer = 1;
        ActionManager actions = new GameObject("ActionManager").AddComponent<ActionManager>();

        GameObject prefab = Obj("Troop", 0, 0);
        prefab.AddComponent<BoxCollider2D>();
        Troop_Object troop = prefab.AddComponent<Troop_Object>();
        troop.artObj = Obj("art", 0, 0, "troop", prefab);
        troop.HealthText = Obj("health", 0, 0, null, prefab);
        troop.HealthText.AddComponent<TextMeshPro>();
        troop.HealthText.SetActive(false);
        Engine.Prefab(prefab);

        void Spawner(int player, int x, string teamName, params Troop[] troops)
        {
            GameObject g = Obj("Spawner" + player, x, -3);
            for (int i = 0; i < troops.Length; i++)
                Obj("Spawn" + i, x, 2 * i, null, g);
            SpawnTroops spawner = g.AddComponent<SpawnTroops>();
            spawner.player = player;
            spawner.newTroop = prefab;
            spawner.Team = new Team { teamName = teamName, troops = troops };
        }
        Spawner(0, 0, "Humans", TroopAsset("Knight", 3, 1), TroopAsset("Archer", 2, 1), TroopAsset("Giant", 4, 2, true));
        Spawner(1, 6, "Zombies", TroopAsset("Zombie", 3, 1), TroopAsset("Ghoul", 2, 1), TroopAsset("Brute", 4, 4, true));

        UiButton("Undo", -5).onClick = actions.UndoAction;
        UiButton("End Turn", -6).onClick = actions.EndTurn;
        Set(Obj("Cursor", 0, 0, "cursor").AddComponent<Mouse>(), "ground", new GameObject("Ground").AddComponent<Tilemap>());
    }

    static Troop TroopAsset(string name, int health, int attack, bool x2 = false) =>
        new Troop { name = name, health = health, maxHealth = health, attack = attack, x2 = x2, sprite = new Sprite { name = name.ToLower() } };

    /// <summary>
    /// MakerMenu over Parts, whose children are the Heads, Bodies and Legs groups of four parts each.
    /// </summary>
    static void Maker()
    {
        GameObject maker = Obj("Maker", 0, 0);
        GameObject parts = Obj("Parts", 0, 0, null, maker);
        int x = 0;
        foreach (string group in new[] { "Heads", "Bodies", "Legs" })
        {
            GameObject g = Obj(group, x, 0, null, parts);
            for (int i = 0; i < 4; i++)
                Obj("Part" + i, x, i, group.ToLower() + i, g);
            x += 2;
        }
        maker.AddComponent<MakerMenu>();
    }

    // An object at the centre of cell (x, y), drawn with a blank sprite of that name when one is given.
    static GameObject Obj(string name, int x, int y, string sprite = null, GameObject parent = null, float z = 0)
    {
        var g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.transform.position = new Vector3(x + .5f, y + .5f, z);
        if (sprite != null)
            g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprite };
        return g;
    }

    // A UI button labelled with its name; it takes no mouse clicks, only the press command.
    static Button UiButton(string name, int y)
    {
        GameObject g = Obj(name, -9, y);
        g.AddComponent<TextMeshPro>().text = name;
        return g.AddComponent<Button>();
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static AudioSource Sound(GameObject g, string clip)
    {
        AudioSource source = g.AddComponent<AudioSource>();
        source.clip = Clip(clip);
        return source;
    }

    // Sets fields by name as the editor would, private ones included.
    static T Set<T>(T target, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, fields[i + 1]);
        return target;
    }
}
