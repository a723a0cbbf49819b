using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a new game in this process and drives it with the example's commands. The scripts keep
// their state in static fields, so those go back to their first values before each game.
static class Game
{
    static readonly List<(FieldInfo field, object value)> first = typeof(player).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral).Select(f => (f, f.GetValue(null))).ToList();

    public static void New()
    {
        foreach (var (field, value) in first)
        {
            var now = field.GetValue(null);
            if (now is Array array) Array.Clear(array);
            else if (now is IDictionary map) map.Clear();
            else if (now is IList list) list.Clear();
            else if (!field.IsInitOnly) field.SetValue(null, value);
        }
        Program.Start();
    }

    // Runs the commands and returns what they printed.
    public static string Run(params string[] lines)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { foreach (var line in lines) Program.Do(line); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    public static int Count(string name)
    {
        var line = Run("count").Split('\n').FirstOrDefault(l => l.StartsWith(name + ": "));
        return line == null ? 0 : int.Parse(line.Substring(name.Length + 2));
    }

    public static int CountLike(string part) => Engine.objects.Count(o => o.activeInHierarchy && o.name.Contains(part));
    public static bool Active(string name) => Run("show " + name).StartsWith(name + ": active");
    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
    public static string Sprite(string name) => Run("show " + name).Split("sprite ")[1].Trim();
    public static float Scale(string name) => Find(name).transform.localScale.x;
}
