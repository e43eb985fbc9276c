using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Starts the game as Unity would: opens a scene, runs the frames at 60 a second and passes on
/// the player's clicks, moves and drags, typed one command a line.
/// </summary>
public static class Host
{
    static bool registered;

    static void Main(string[] args)
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Start(args.Length > 0 ? args[0] : "MainMenu");
        Console.Write(Show());
        for (string line; !quit && (line = Console.ReadLine()) != null;) Console.Write(Do(line));
    }

    /// <summary>The game starting in the named scene, with no finger or button held.</summary>
    public static void Start(string scene)
    {
        if (!registered) Scenes.Register();
        registered = true;
        Time.timeScale = 1;
        Input.touches = new Touch[0];
        Input.mouseButton0 = false;
        Engine.Load(scene);
        Frames(1);
    }

    /// <summary>Runs one command; returns what it changed on screen, or what was wrong with it.</summary>
    public static string Do(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return "";
        Dictionary<string, string> before = Screen();
        IReadOnlyList<GameObject> scene = Engine.Objects;
        try
        {
            switch (w[0])
            {
                case "load": UnityEngine.SceneManagement.SceneManager.LoadScene(w[1]); break;
                case "click": Find(w[1]).SendMessage(w[2], w.Length > 3 ? w[3] : null); break;
                case "move": Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4])); break;
                case "set":
                    Component component = Find(w[1]).GetComponents<Component>().First(c => c.GetType().Name == w[2]);
                    FieldInfo field = component.GetType().GetField(w[3]);
                    field.SetValue(component, Convert.ChangeType(w[4], field.FieldType, CultureInfo.InvariantCulture));
                    break;
                case "touch": Input.touches = w[1] == "off" ? new Touch[0] : new[] { new Touch { deltaPosition = new Vector2(Number(w[1]), Number(w[2])) } }; return "";
                case "mouse": Input.mouseButton0 = w[1] != "off"; Input.mouseX = Input.mouseButton0 ? Number(w[1]) : 0; return "";
                case "wait": Frames((int)Math.Round(Number(w[1]) * 60)); return Changes(before);
                case "show": return w.Length > 1 ? Inspect(Find(w[1])) : Show();
                default: return "unknown command: " + w[0] + "\n";
            }
        }
        catch (Exception e)
        {
            return "error: " + e.Message + "\n";
        }
        // A scene loaded at the end of that frame gets its Awake and Start in the next one.
        Frames(1);
        if (Engine.Objects != scene) Frames(1);
        return Changes(before);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Step(1f / 60);
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);

    // What the player sees: the scene, time scale, volume, money, and each active object with its text or size.
    static Dictionary<string, string> Screen()
    {
        var screen = new Dictionary<string, string>
        {
            ["[scene]"] = Engine.SceneName,
            ["[timeScale]"] = Time.timeScale.ToString(CultureInfo.InvariantCulture),
            ["[volume]"] = AudioListener.volume.ToString(CultureInfo.InvariantCulture),
            ["[cash]"] = CashSystem.getCash().ToString(CultureInfo.InvariantCulture),
            ["[coins]"] = CoinController.coinCount.ToString(CultureInfo.InvariantCulture),
        };
        foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            RectTransform rect = o.GetComponent<RectTransform>();
            screen.TryAdd(o.name, o.GetComponent<UnityEngine.UI.Text>()?.text ?? (rect != null && rect.sizeDelta.x != 0 ? "size " + rect.sizeDelta : ""));
        }
        return screen;
    }

    static string Show() => string.Concat(Screen().Select(e => e.Key + " " + e.Value + "\n"));

    static string Changes(Dictionary<string, string> before)
    {
        Dictionary<string, string> after = Screen();
        var changes = new StringBuilder();
        foreach (var e in after.Where(e => !before.ContainsKey(e.Key))) changes.AppendLine("+ " + e.Key + " " + e.Value);
        foreach (var e in before.Where(e => !after.ContainsKey(e.Key))) changes.AppendLine("- " + e.Key);
        foreach (var e in after.Where(e => before.TryGetValue(e.Key, out string old) && old != e.Value)) changes.AppendLine(e.Key + " " + e.Value);
        return changes.ToString();
    }

    // One object as the inspector shows it: each component with its public fields and properties.
    static string Inspect(GameObject o)
    {
        var text = new StringBuilder(o.name + (o.activeSelf ? "" : " (inactive)") + " tag " + o.tag + "\n");
        foreach (Component c in o.GetComponents<Component>())
        {
            var members = c.GetType().GetFields().Select(f => (f.Name, f.GetValue(c)))
                .Concat(c.GetType().GetProperties().Where(p => p.DeclaringType != typeof(Component) && p.GetIndexParameters().Length == 0).Select(p => (p.Name, p.GetValue(c))));
            text.AppendLine("  " + c.GetType().Name + ": " + string.Join(", ", members.Select(m => m.Name + "=" + Format(m.Item2))));
        }
        return text.ToString();
    }

    static string Format(object value) => value switch
    {
        null => "null",
        string s => "\"" + s + "\"",
        IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]",
        _ => value.ToString(),
    };
}
