//Does the engine's part: loads the scene, runs the frames and takes clicks and keys as typed lines.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Every object made through Add goes here and becomes the engine's scene at Load. Objects made
    /// with a bare new GameObject stay outside it, so frames never update them and searches never
    /// find them.
    /// </summary>
    private static List<GameObject> scene;

    public static void Main()
    {
        scene = new();
        GameStatus status = Add<GameStatus>();
        Add<SceneLoader>();
        Add<Evolver>();
        // The ten spawn buttons, their cost texts and the eleven panel texts stay out of the
        // scene. They are only handed to components and read back for the status line.
        GameObject[] buttons = Make(10, i => new GameObject());
        Text[] costs = Make(10, i => new GameObject().AddComponent<Text>());
        Text[] texts = Make(11, g => new GameObject().AddComponent<Text>());
        // Panel g shows generation g, from 0 to 10, through texts[g].
        GenInfoPanel[] panels = Make(11, g => Add<GenInfoPanel>(("generation", g), ("panelText", texts[g])));
        // The shop's being is an Evolver outside the scene, so it never updates and is never
        // counted as a being.
        SpawnShopUI shop = Add<SpawnShopUI>(("being", new GameObject().AddComponent<Evolver>()), ("spawnGenButton", buttons), ("genCostText", costs));
        GenInfoUI info = Add<GenInfoUI>(("genInfoPanel", panels));
        UpgradesUI upgrades = Add<UpgradesUI>();
        ChangeArea area = Add<ChangeArea>();
        GameObject canvas = new GameObject();
        Upgrade upgrade = Add<Upgrade>(("canvas", canvas.AddComponent<Canvas>()));
        Add<SaveSystem>();
        panels.Skip(1).ToList().ForEach(panel => panel.gameObject.SetActive(false));
        // The first frame runs every Start before any command is read.
        Engine.Load(scene);
        Engine.Frame();

        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ');
            // A single word parses as itself, so n stays 0 and a bare "buy" means button 0.
            int.TryParse(words.Last(), out int n);
            // Each command is followed by one second of frames, and wait n adds n more. For
            // example, wait 11 runs 12 × 50 = 600 frames.
            int seconds = 1;
            switch (words[0])
            {
                case "wait": seconds += n; break;
                case "shop": shop.ToggleUI(); break;
                // Past the ten buttons ElementAtOrDefault gives null, and a hidden button is never
                // bought.
                case "buy": if (buttons.ElementAtOrDefault(n)?.activeSelf == true) shop.BuyBeing(n); break;
                case "info": info.ToggleGenInfo(); break;
                case "upgrades": upgrades.ToggleUpgrades(); break;
                case "page": area.ChangePage(n); break;
                case "strength": if (canvas.activeSelf) upgrade.UpgradeStrength(); break;
                case "speed": if (canvas.activeSelf) upgrade.UpgradeSpeed(); break;
                case "luck": if (canvas.activeSelf) upgrade.UpgradeLuck(); break;
                case "close": if (canvas.activeSelf) upgrade.CloseMenu(); break;
                // The key counts as down only in the first of the frames that follow, because
                // Frame clears it.
                case "esc": Input.keyDown = KeyCode.Escape; break;
                // An unknown command runs no frames and prints no line.
                default: continue;
            }
            // A quit stops the frames early, but the status line is still printed.
            for (int frame = 0; frame < seconds * 50 && !Application.hasQuit; frame++)
            {
                Engine.Frame();
            }

            Vector3 menu = upgrades.transform.position;
            Console.WriteLine($"currency {status.GetCurrency():0.0} | G{status.getHighestGen()} | beings {UnityEngine.Object.FindObjectsOfType<Evolver>().Length}"
                + $" | shop y {shop.transform.position.y} | info y {info.transform.position.y} | upgrades {menu.x} {menu.y} | page {area.GetPage()}"
                + $" | upgrade menu {(canvas.activeSelf ? "open" : "closed")} | costs {string.Join(" ", costs.Select(t => t.text))}"
                + $" | unlocked {string.Join(" ", Enumerable.Range(0, 10).Where(i => buttons[i].activeSelf))}"
                + string.Concat(panels.Zip(texts).Where(p => p.First.gameObject.activeSelf).Select(p => " | " + p.Second.text)));
        }
    }

    private static T[] Make<T>(int count, Func<int, T> make) => Enumerable.Range(0, count).Select(make).ToArray();

    private static T Add<T>(params (string name, object value)[] fields) where T : Component, new()
    {
        GameObject gameObject = new GameObject();
        scene.Add(gameObject);
        T component = gameObject.AddComponent<T>();
        foreach ((string name, object value) in fields)
        {
            // If T declares no non-public instance field with this name, GetField returns null and
            // SetValue throws.
            typeof(T).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
        }
        return component;
    }
}
