/*
 * Loads the scene, then turns each line of standard input into a command for the stub engine until
 * input ends. Run parses a line, stages its input or sends its message, and then steps 0.02 s
 * frames; Find and Show look objects up by name and print their public state. A failing command
 * prints its exception's message, and the loop goes on.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

Principal.Load();
for (string line; (line = Console.ReadLine()) != null;) Commands.Run(line);

// Each line is a frame of 0.02 s, but for wait and show.
public static class Commands
{
    public static void Run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (w.Length == 2 && w[0] == "show")
            {
                Show(Find(w[1]));
                return;
            }
            var frames = 1;
            // wait N steps round(N / 0.02) frames, so 9.8 gives 490 and 0 gives none; any other
            // line steps one frame, even an empty or unknown one.
            if (w.Length == 2 && w[0] == "wait") frames = (int)Math.Round(float.Parse(w[1]) / 0.02f);
            else if (w.Length == 2 && w[0] == "touch") Input.TouchDown(int.Parse(w[1]));
            else if (w.Length == 1 && Enum.TryParse(w[0], out KeyCode key)) Input.Press(key);
            else if (w.Length > 1) Find(w[0]).SendMessage(w[1], w.Length > 2 ? Find(w[2]).GetComponent<Collider2D>() : null);
            for (; frames > 0; frames--) Engine.Frame(0.02f);
        }
        catch (Exception e)
        {
            Console.WriteLine(e.Message);
        }
    }

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("No live object named " + name);

    static void Show(GameObject o)
    {
        Console.WriteLine($"{o.name}: active {o.activeSelf}, position {o.transform.position}");
        foreach (var c in o.GetComponents<Component>().Skip(1))
            foreach (var m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                if (m is FieldInfo || m is PropertyInfo)
                    Console.WriteLine($"  {c.GetType().Name}.{m.Name} = {(m as FieldInfo)?.GetValue(c) ?? (m as PropertyInfo)?.GetValue(c)}");
    }
}
