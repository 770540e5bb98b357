using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The example host: starts the game on the engine stand-in and runs frames of 1/60 s, reading one command
/// a line from standard input (see README.md) until the input ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        SceneManager.sceneLoaded += (scene, mode) => Console.WriteLine("scene " + scene.name);
        Host.Start(Scenes.Order, Scenes.Build);
        for (string line; !Host.Quitting && (line = Console.ReadLine()) != null;) Run(line);
        if (!Host.Quitting) Application.Quit();
        Console.WriteLine("game quit");
    }

    /// <summary>Runs one command; a name with spaces is written in quotes.</summary>
    public static void Run(string line)
    {
        var w = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
        if (w.Length == 0) return;
        var a = w.Length > 1 ? Host.Named(w[1]) : null;
        var b = w.Length > 2 ? Host.Named(w[2]) : null;
        if (w[0] == "wait") Host.Run(Number(w[1]));
        else if (w[0] == "axis") Host.SetAxis(w[1], Number(w[2]));
        else if (w[0] == "press") Host.Press(w[1]);
        else if (a == null) Console.WriteLine("no object named " + (w.Length > 1 ? w[1] : "(none) in: " + line));
        else if (w[0] == "show") Show(a);
        else if (w[0] == "send") a.SendMessage(w[2], w.Length > 3 ? Arg(w[3]) : null);
        else if (w[0] == "put") a.transform.position = new Vector3(Number(w[2]), Number(w[3]), 0f);
        else if (b == null) Console.WriteLine("no object named " + (w.Length > 2 ? w[2] : "(none) in: " + line));
        else if (w[0] == "touch") Host.Touch(a, b);
        else if (w[0] == "leave") Host.Leave(a, b);
        else Console.WriteLine("unknown command: " + line);
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static object Arg(string text)
    {
        if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i)) return i;
        if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) return f;
        return (object)Host.Named(text) ?? text;
    }

    static void Show(GameObject g)
    {
        Console.WriteLine($"{g.name}: active {g.activeSelf}, position {g.transform.position}");
        foreach (var c in g.GetComponentsInChildren<Component>().Where(c => c.gameObject == g && !(c is Transform)))
            for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (t != typeof(MonoBehaviour))
                        Console.WriteLine($"  {c.GetType().Name}.{f.Name.Split('<', '>').First(n => n != "")} = {Text(f.GetValue(c))}");
    }

    static string Text(object value) =>
        value is UnityEngine.Object o ? (o ? o.name : "null")
        : value is IEnumerable list && !(value is string) ? "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]"
        : value != null && value.GetType().IsClass && !(value is string)
            ? "{" + string.Join(", ", value.GetType().GetProperties().Select(p => p.Name + " " + Text(p.GetValue(value)))) + "}"
        : Convert.ToString(value, CultureInfo.InvariantCulture) ?? "null";
}
