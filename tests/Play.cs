/*
 * The tests' start: each test begins a fresh game with the example's scene builders and drives it
 * with the example's own commands, one test at a time, since the engine is global.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Engine.Reset();
        Scenes.Register();
        Console.SetOut(output);
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Host.Run(command);
    }

    protected static GameObject Find(string name)
    {
        return Engine.Find(name);
    }

    protected static T Script<T>(string name) where T : Component
    {
        return Engine.Find(name).GetComponent<T>();
    }

    // How often the output has this line.
    protected int Said(string line)
    {
        return output.ToString().Split('\n').Count(l => l.TrimEnd() == line);
    }

    protected string[] Lines(string start)
    {
        return output.ToString().Split('\n').Where(l => l.StartsWith(start)).Select(l => l.TrimEnd()).ToArray();
    }

    // Runs frames until done, for a minute of real time at most.
    protected static void Until(Func<bool> done)
    {
        for (int i = 0; i < 1800 && !done(); i++) Engine.Frame(Host.Step);
        Assert.True(done());
    }

    // Places a copy of the prefab on the player's row, as a spawner would send it.
    protected static GameObject Meet(GameObject prefab, float y)
    {
        return GameObject.Instantiate(prefab, new Vector3(-6f, y, 0f), Quaternion.identity);
    }

    protected static void Store(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }

    // Opens level2 with the times an airport level button stores.
    protected static GameController2 Level2(float timeRemaining, float gameTime)
    {
        Store("timeRemainig", timeRemaining);
        Store("gameTime", gameTime);
        Run("load level2");
        return Script<GameController2>("GameController");
    }
}
