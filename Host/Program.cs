using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the game from standard input: each line is carried out by Scene.Do, then every Text on
/// screen whose text changed is printed as `path: text`. Exceptions print as they happen.
/// </summary>
public static class Program
{
    public static int Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        // Posts to the confession wall and tree hole go to this machine unless the variable names another endpoint.
        if (Environment.GetEnvironmentVariable("NETMANAGER_ENDPOINT") == null) Environment.SetEnvironmentVariable("NETMANAGER_ENDPOINT", "127.0.0.1:4466");
        bool quit = false;
        UnityEngine.Application.quitting += () => quit = true;
        Dictionary<Text, string> shown = new Dictionary<Text, string>();
        Scene.Load();
        Engine.Components().OfType<Text>().ToList().ForEach(t => shown[t] = t.text);
        Engine.Run(3);
        Print(shown);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Scene.Do(line);
            Print(shown);
        }
        return 0;
    }

    static void Print(Dictionary<Text, string> shown)
    {
        foreach (Text text in Engine.Components().OfType<Text>().Where(t => t.gameObject.activeInHierarchy).ToList())
        {
            if (shown.TryGetValue(text, out string before) && before == text.text || text.text == null) continue;
            shown[text] = text.text;
            Console.WriteLine(Scene.PathOf(text) + ": " + text.text.Replace("\n", "\\n"));
        }
    }
}
