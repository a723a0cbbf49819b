/*
 * Reads standard input until it ends and applies each line to the running game. Axis and button
 * values go into Input's tables, frames run through Engine.Frame, clicks and contacts go through
 * Send to named active objects, and gui, show and count print state. Start must run before any
 * command, because every lookup reads Engine.objects, which is empty until the scene loads. When
 * Send or Find meets an unknown or inactive name, it prints a message and does nothing.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Does the engine's part: loads the scene as scene 0, then turns each typed line into the
// player's keys, clicks and contacts, or runs frames.
public static class Program
{
    /// <summary>
    /// Printed for an unknown word, a wrong number of words, or a number that fails to parse.
    /// </summary>
    const string Usage = "commands: axis NAME VALUE | button NAME 1|0 | frames N | click NAME | touch A B | part A B | gui | show NAME | count";

    public static void Main()
    {
        Start();
        for (string line; (line = Console.ReadLine()) != null;) Do(line);
    }

    public static void Start()
    {
        SceneManager.scenes.Clear();
        // Clearing first keeps Scene.Build at build index 0 even if Start runs more than once.
        SceneManager.scenes.Add(Scene.Build);
        SceneManager.LoadScene(0);
    }

    public static void Do(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // The key is the first word plus the word count, so "touch AcornPod foundryCenter"
            // becomes "touch3". A bare "frames" becomes "frames1", which no case matches, so it
            // falls to the usage text.
            switch (w.Length == 0 ? "" : w[0] + w.Length)
            {
                case "axis3": Input.axes[w[1]] = float.Parse(w[2], CultureInfo.InvariantCulture); break;
                // Only the exact text 1 presses the button; any other value releases it.
                case "button3": Input.buttons[w[1]] = w[2] == "1"; break;
                case "frames2": for (int n = int.Parse(w[1]); n > 0; n--) Engine.Frame(); break;
                case "click2": Send(w[1], null, "OnMouseDown"); break;
                case "touch3": Send(w[1], w[2], "OnTriggerEnter2D"); break;
                case "part3": Send(w[1], w[2], "OnTriggerExit2D"); break;
                case "gui1":
                    GUI.labels.Clear();
                    // ToList takes a snapshot, so objects that an OnGUI handler creates or
                    // destroys do not disturb the loop.
                    foreach (var go in Engine.objects.ToList()) if (go.activeInHierarchy) Engine.Send(go, "OnGUI");
                    foreach (var (r, text) in GUI.labels) Console.WriteLine($"{r.x},{r.y}: {text}");
                    break;
                case "show2":
                    // This check and the loop below both include inactive objects, so show reports
                    // them as inactive rather than missing.
                    if (!Engine.objects.Exists(o => o.name == w[1])) Console.WriteLine($"no object called {w[1]}");
                    foreach (var go in Engine.objects.Where(o => o.name == w[1]))
                        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: {1}, position {2:0.00},{3:0.00}, rotation {4:0.0}, scale {5:0.00}, sprite {6}",
                            go.name, go.activeInHierarchy ? "active" : "inactive", go.transform.position.x, go.transform.position.y,
                            go.transform.rotation.eulerAngles.z, go.transform.localScale.x, go.GetComponent<SpriteRenderer>()?.sprite?.name ?? "none"));
                    break;
                case "count1":
                    // Ordinal order sorts capitals first, so Player comes before
                    // asteroidDust(Clone).
                    foreach (var g in Engine.objects.Where(o => o.activeInHierarchy).GroupBy(o => o.name).OrderBy(g => g.Key, StringComparer.Ordinal))
                        Console.WriteLine($"{g.Key}: {g.Count()}");
                    break;
                default: Console.WriteLine(Usage); break;
            }
        }
        catch (FormatException) { Console.WriteLine(Usage); }
    }

    // A click goes to A alone; a contact goes to A's scripts with B's collider, then to B's with A's.
    static void Send(string a, string b, string method)
    {
        var first = Find(a);
        var second = b == null ? null : Find(b);
        if (first == null || (b != null && second == null)) return;
        var firstCollider = first.GetComponent<Collider2D>();
        var secondCollider = second?.GetComponent<Collider2D>();
        // A click needs no collider, but a contact needs one on each side.
        if (b != null && (firstCollider == null || secondCollider == null))
            Console.WriteLine($"no contact: {(firstCollider == null ? a : b)} has no collider");
        else if (b == null) Engine.Send(first, method);
        else
        {
            Engine.Send(first, method, secondCollider);
            Engine.Send(second, method, firstCollider);
        }
        Engine.Flush();
    }

    static GameObject Find(string name)
    {
        // When several active objects share a name, as clones do, the first one still listed is
        // chosen.
        var go = Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        if (go == null) Console.WriteLine($"no active object called {name}");
        return go;
    }
}
