// Test helpers: a fresh world on the example's build list, the example's commands, and what the scene shows.
using System;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test runs Scenes.Use and Player.Open(0)
    /// anew.
    /// </summary>
    protected Play()
    {
        Scenes.Use();
        Player.Open(0);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Commands.Run(command);
        }
    }

    protected static GlobalVars Vars
    {
        get { return GameObject.FindGameObjectWithTag("Global").GetComponent<GlobalVars>(); }
    }

    protected static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    protected static string Text(string name)
    {
        return Player.Find(name).GetComponent<TMP_Text>().text;
    }

    protected static T Script<T>(string name)
    {
        return Player.Find(name).GetComponent<T>();
    }

    // Loads a scene from the running game, as a script would, and runs its Start.
    protected static void Enter(string scene, int seed, params string[] items)
    {
        for (int i = 0; i < items.Length; i++)
        {
            // Items fill slots from 0 upward before the load, so the scene's Start already sees
            // them; slots past the given items keep their values.
            Vars.items[i] = items[i];
        }
        SceneManager.LoadScene(scene);
        Player.Frame();
        Do("seed " + seed);
    }

    protected static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            // Restored in finally, so a failing action cannot leave later output captured.
            Console.SetOut(console);
        }
        return printed.ToString();
    }
}
