using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in holds static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the example does: a scene loaded on fresh saved data, then host events.
/// </summary>
public static class Play
{
    public static void Load(string scene, int seed = 1)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        UnityEngine.Random.InitState(seed);
        Host.Load(scene);
    }

    /// <summary>
    /// Hands in the events and returns what the game printed meanwhile.
    /// </summary>
    public static string Do(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string line in lines)
            {
                Host.Execute(line);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static string Text(string name)
    {
        return Host.Find(name).GetComponent<Text>().text;
    }

    public static bool Shown(string name)
    {
        return Host.Find(name) != null;
    }
}
