/*
 * Base class for the game tests. Its constructor sends console output into a buffer, clears saved
 * prefs and the static purchase flag, and points the engine at the scene builder. Its helpers load
 * scenes, find objects by name and touch the cart with a tag.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share the static engine, prefs and console, which is why parallel runs are disabled above.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        // Debug output goes to standard error, so script logs and exceptions are discarded here.
        Console.SetError(TextWriter.Null);
        PlayerPrefs.DeleteAll();
        Garage.BuyText = false;
        Engine.sceneBuilder = Scenes.Build;
    }

    protected static void Load(string scene)
    {
        Engine.LoadScene(scene);
        Program.Wait(Program.Step);
    }

    protected static void Level(int level, int mode)
    {
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("Mode", mode);
        Load("GamePlay");
    }

    protected static T Script<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType<T>().Single();
    }

    protected static GameObject Named(string name)
    {
        return Engine.objects.Single(o => o.name == name);
    }

    protected static bool Active(string name)
    {
        return Named(name).activeInHierarchy;
    }

    protected static void Enter(string tag)
    {
        Program.Touch("Cart", "OnTriggerEnter", tag);
    }

    protected static void Finish()
    {
        // 152 stay contacts with the stop complete a level; 151 are not enough.
        for (int i = 0; i < 152; i++) Program.Touch("Cart", "OnTriggerStay", "CoasterStop");
    }

    protected int Count(string text)
    {
        return output.ToString().Split('\n').Count(line => line.Contains(text));
    }
}
