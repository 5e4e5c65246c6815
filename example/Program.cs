using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part: loads the scene, runs the frame loop and delivers the taps typed on standard input.
/// </summary>
public static class Program
{
    private const float Step = 1f / 30;

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        GameObject[] roots = Scene.Load();
        EngineLoop.Frame(Step);
        Show(roots);
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Run(line);
            Show(roots);
        }
    }

    // One command: "wait SECONDS", or a tap "OBJECT METHOD [ARG...]".
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (words.Length == 2 && words[0] == "wait")
                for (int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Step); frames > 0; frames--)
                    EngineLoop.Frame(Step);
            else if (words.Length < 2 || !Tap(words))
                Console.WriteLine("Unknown object or method: " + line);
        }
        catch (Exception e)
        {
            Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
        }
    }

    // Calls the method, public or not, on a script of the active object at the path, as a button does;
    // an argument left out takes its default, or none when it has no default.
    private static bool Tap(string[] words)
    {
        GameObject target = GameObject.Find(words[0]);
        foreach (MonoBehaviour script in target ? target.GetComponents<MonoBehaviour>() : new MonoBehaviour[0])
        {
            MethodInfo method = script.GetType().GetMethod(words[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(script, method.GetParameters().Select((p, i) => i + 2 < words.Length ? Parse(words[i + 2], p.ParameterType) : p.HasDefaultValue ? p.DefaultValue : null).ToArray());
                return true;
            }
        }
        return false;
    }

    // A number, true or false, text, or a sound by its clip's name; a name that no loaded clip has makes a clip of its own.
    private static object Parse(string word, Type type) =>
        type == typeof(AudioClip)
            ? Resources.LoadAll("Sounds").FirstOrDefault(c => c.name == word) ?? new AudioClip(word, 0)
            : Convert.ChangeType(word, type, CultureInfo.InvariantCulture);

    // What the screen shows: each active object with a sprite or a label, by its path.
    private static void Show(GameObject[] roots)
    {
        Console.WriteLine("Screen:");
        foreach (GameObject root in roots)
            Show(root.transform, root.name);
    }

    private static void Show(Transform t, string path)
    {
        if (!t.gameObject.activeSelf)
            return;
        UI2DSprite sprite = t.GetComponent<UI2DSprite>();
        UILabel label = t.GetComponent<UILabel>();
        if (sprite || label)
        {
            string line = $"  {path} {(sprite ? sprite.sprite2D?.name ?? "(none)" : "\"" + label.text + "\"")} at ({t.position.x:0.#}, {t.position.y:0.#})";
            if (Math.Round(t.localScale.x, 2) != 1)
                line += $" scale {t.localScale.x:0.##}";
            if (Math.Round(t.eulerAngles.z) % 360 != 0)
                line += $" angle {t.eulerAngles.z:0}";
            Console.WriteLine(line);
        }
        foreach (Transform child in t)
            Show(child, path + "/" + child.gameObject.name);
    }
}
