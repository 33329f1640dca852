// The Unity player's part: opens scene 0, turns commands from standard input into button clicks,
// key presses, drags and waiting, and prints what each one changed on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static readonly Dictionary<string, string> shown = new Dictionary<string, string>();

    public static void Main()
    {
        Engine.Open(Scene.Build);
        Show();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            if (w[0] == "key" && w.Length == 2 && Enum.TryParse(w[1], out KeyCode key))
            {
                Engine.KeyUp(key);
                Engine.Step();
            }
            else if (w[0] == "drag" && w.Length == 3)
            {
                Engine.Drag(Number(w[1]), Number(w[2]));
                Engine.Step();
            }
            else if (w[0] == "wait" && w.Length == 2) Engine.Run(Number(w[1]));
            else if (!Click(w)) continue;
            Show();
        }
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>As a UI button's click: the public method on the active object, on one of its components or on the object itself.</summary>
    static bool Click(string[] w)
    {
        GameObject go = GameObject.Find(w[0]);
        if (go == null || w.Length < 2)
        {
            Console.WriteLine(go == null ? $"no active object {w[0]}" : $"usage: {w[0]} <method> [argument]");
            return false;
        }
        foreach (object target in go.GetComponents<Component>().Cast<object>().Append(go))
        {
            MethodInfo m = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(x => x.Name == w[1] && x.GetParameters().Length == w.Length - 2);
            if (m == null) continue;
            try
            {
                m.Invoke(target, m.GetParameters().Select((p, i) => Convert.ChangeType(w[i + 2], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
            }
            catch (Exception e)
            {
                Console.WriteLine((e.InnerException ?? e).Message);
            }
            Engine.Step();
            return true;
        }
        Console.WriteLine($"no method {w[1]} on {w[0]}");
        return false;
    }

    /// <summary>
    /// A line for each object whose shown state changed since the last time; objects are known by
    /// their path in the hierarchy, so a reloaded scene shows only what differs.
    /// </summary>
    static void Show()
    {
        Dictionary<string, GameObject> now = new Dictionary<string, GameObject>();
        foreach (GameObject go in Engine.Objects)
        {
            string path = Path(go), key = path;
            for (int n = 1; now.ContainsKey(key); n++) key = path + "#" + n;
            now[key] = go;
        }
        foreach (string key in shown.Keys.Except(now.Keys).ToList())
        {
            Console.WriteLine($"{key.Split('#')[0].Split('/').Last()}: gone");
            shown.Remove(key);
        }
        foreach (KeyValuePair<string, GameObject> entry in now)
        {
            string state = State(entry.Value);
            if (shown.TryGetValue(entry.Key, out string old) ? old == state : !entry.Value.activeInHierarchy) continue;
            Console.WriteLine($"{entry.Value.name}: {state}");
            shown[entry.Key] = state;
        }
    }

    static string Path(GameObject go) => go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;

    static string State(GameObject go)
    {
        List<string> parts = new List<string> { go.activeInHierarchy ? "on" : "off" };
        Text text = go.GetComponent<Text>();
        if (text != null && text.text != "") parts.Add(text.text);
        Button button = go.GetComponent<Button>();
        if (button != null && !button.interactable) parts.Add("locked");
        Image image = go.GetComponent<Image>();
        if (image?.sprite != null) parts.Add(image.sprite.name);
        if (image != null) parts.Add("fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
        return string.Join(" ", parts);
    }
}
