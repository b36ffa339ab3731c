// The start: it does the engine's part. It builds the game's scene in code, reads a command a
// line, runs frames at a fixed deltaTime and prints what the game shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class Game
{
    public const float Step = 1 / 32f;
    public readonly GameObject Player, AttackZone, MapMenu;
    public readonly PlayerBehaviour Behaviour;
    public readonly Text Hud, Hint;
    readonly Tp_script Tp;

    public Game()
    {
        Scene.Clear();
        var ground = Thing("Suelo", "Untagged", 0, 0);
        ground.layer = 8;
        ground.transform.position = new Vector3(0, -0.5f, 0);
        ground.GetComponent<Collider>().size = new Vector3(200, 1, 200);

        Player = new GameObject("Jugador");
        Player.AddComponent<CharacterController>();
        Player.AddComponent<NavMeshAgent>();
        Behaviour = Player.AddComponent<PlayerBehaviour>();
        Behaviour.TimeAttack = 0.5f;
        Behaviour.WeaponsAndTools = new[] { "Arma", "Hacha", "Pico", "Herramienta 4" }.Select(n => new GameObject(n)).ToList();
        Behaviour.WeaponsAndTools.Skip(1).ToList().ForEach(t => t.SetActive(false));
        Behaviour.AttackZone = AttackZone = new GameObject("Zona de ataque");
        AttackZone.SetActive(false);

        var tree = Thing("Arbol", "Tree", 5, 5);
        tree.GetComponent<Collider>().size = new Vector3(1, 4, 1);
        tree.AddComponent<arbol>().loot = Prefab("Madera", "TreeLoot", 5, 4);
        Thing("Roca", "Rock", -5, 5).AddComponent<Piedra>().loot = Prefab("Piedra", "RockLoot", -5, 4);
        Thing("Comida", "FoodLoot", 2, -3);
        Thing("Comida", "FoodLoot", 3, -3);

        Tp = Thing("Teletransporte", "TP", 0, -8).AddComponent<Tp_script>();
        Tp.MapMenu = MapMenu = new GameObject("Menu del mapa");
        Tp.Player = Player;
        Tp.TPList = new List<GameObject> { Thing("Destino 0", "Untagged", 60, 0), Thing("Destino 1", "Untagged", 0, 60) };

        new GameObject("Trucos").AddComponent<TrucosScript>();
        var hud = new GameObject("HUD");
        hud.AddComponent<GUI_Info>().InfoText = Hud = hud.AddComponent<Text>();
        var popUp = new GameObject("PopUp");
        popUp.AddComponent<PopUpInfo>().PopUpText = Hint = popUp.AddComponent<Text>();
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 20, 0);
        camera.AddComponent<Camera>();
        Run(0);
    }

    static GameObject Thing(string name, string tag, float x, float z)
    {
        var thing = new GameObject(name) { tag = tag };
        thing.transform.position = new Vector3(x, 0, z);
        thing.AddComponent<Collider>();
        return thing;
    }

    /// <summary>Unity keeps prefabs as assets, out of the scene.</summary>
    static GameObject Prefab(string name, string tag, float x, float z)
    {
        var prefab = Thing(name, tag, x, z);
        Scene.Objects.Remove(prefab);
        return prefab;
    }

    /// <summary>Runs one command line; false, with nothing run, for a line it does not know.</summary>
    public bool Play(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float number = 0, x = 0;
        bool numbered = words.Length > 1 && float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        var command = words.FirstOrDefault()?.ToLowerInvariant();
        if (command == "wait" && words.Length == 2 && numbered)
        {
            Run(number);
        }
        else if (command == "click" && words.Length == 3 && numbered && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
        {
            Input.mousePosition = new Vector3(x, number, 0);
            Run(0, click: true);
        }
        else if (command == "scroll" && words.Length == 1)
        {
            Run(0, scroll: 0.1f);
        }
        else if ((command == "touch" || command == "leave") && words.Length == 2)
        {
            var thing = Scene.Objects.FirstOrDefault(o => o.activeSelf && o.tag == words[1]);
            if (thing == null) return false;
            Player.SendMessage(command == "touch" ? "OnTriggerEnter" : "OnTriggerExit", thing.GetComponent<Collider>());
            Run(0);
        }
        else if (command == "go" && words.Length == 2 && numbered && number >= 0 && number < Tp.TPList.Count)
        {
            // The map menu's buttons can only be pressed while the menu shows.
            if (MapMenu.activeSelf) Tp.WhereToGoTp((int)number);
            Run(0);
        }
        else
        {
            var keys = new List<KeyCode>();
            foreach (var word in words.Take(numbered ? words.Length - 1 : words.Length))
            {
                if (!char.IsLetter(word[0]) || !Enum.TryParse(word, true, out KeyCode key)) return false;
                keys.Add(key);
            }
            if (keys.Count == 0) return false;
            Run(numbered ? number : 0, keys.ToArray());
        }
        return true;
    }

    /// <summary>Holds the keys for the given seconds (one frame at least), then lets them go.</summary>
    void Run(float seconds, KeyCode[] keys = null, bool click = false, float scroll = 0)
    {
        for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / Step)); i++)
        {
            Input.Set(keys ?? new KeyCode[0], click && i == 0, i == 0 ? scroll : 0);
            Scene.Frame(Step);
        }
        Input.Set(new KeyCode[0]);
    }

    public string Show()
    {
        var tools = Behaviour.WeaponsAndTools.Where(t => t.activeSelf).Select(t => t.name);
        var things = Scene.Objects.Where(o => o.activeSelf && o.tag != "Untagged" && o.GetComponent<Collider>() != null)
            .GroupBy(o => o.tag).Select(g => g.Key + " x" + g.Count());
        return Hud.text + "\nConsejo: " + Hint.text
            + "\nplayer at " + Player.transform.position + ", tool: " + string.Join(", ", tools)
            + ", attack zone " + (AttackZone.activeSelf ? "shown" : "hidden") + ", map menu " + (MapMenu.activeSelf ? "shown" : "hidden")
            + "\nto touch: " + string.Join(", ", things);
    }

    public static void Main()
    {
        var game = new Game();
        Console.WriteLine(game.Show());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine("> " + line);
            Console.WriteLine(game.Play(line) ? game.Show() : "unknown, nothing run: " + line);
        }
    }
}
