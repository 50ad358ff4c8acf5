using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the game from the start, on its own preferences file, driven by typed commands.
/// Anything the game prints as an error (an exception, a message nobody takes) fails the test.
/// </summary>
public sealed class Play : IDisposable
{
    readonly string prefs = Path.GetTempFileName();
    readonly StringWriter output = new StringWriter(), errors = new StringWriter();
    readonly TextWriter oldOut = Console.Out, oldError = Console.Error;
    readonly bool free;

    public Play(string savedPrefs = "", bool free = false, float wait = 2f)
    {
        this.free = free;
        File.WriteAllText(prefs, savedPrefs.Replace(";", "\n").Replace("=", "\t"));
        Console.SetOut(output);
        Console.SetError(errors);
        GameplayManager.musicON = GameplayManager.fxON = true;
        UnityEngine.Random.seed = 7;
        Relaunch(wait);
    }

    /// <summary>Starts the program again on the same preferences file.</summary>
    public void Relaunch(float wait = 2f)
    {
        Program.Boot(free, prefs);
        Do("wait " + wait);
    }

    public string Said { get { return output.ToString(); } }

    public void Do(params string[] commands)
    {
        foreach (string c in commands) Program.Command(c);
    }

    /// <summary>Starts a game and moves the ship out of the mobs' way, to x 1000.</summary>
    public void Start()
    {
        Do("tap LabelStart", "wait 2.5", "drag 1000");
        Assert.True(GameplayManager.isPlaying);
    }

    /// <summary>Spawns a pooled prefab at a place on the game panel (the ship is at y -280).</summary>
    public GameObject Drop(string prefab, float x = 1000, float y = -240)
    {
        GameObject g = PoolManager.Spawn(prefab);
        g.transform.parent = GameObject.Find("Panel").transform;
        g.transform.localPosition = new Vector3(x, y, 0);
        Do("wait 0.05");
        return g;
    }

    public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
    public static string Text(string name) { return Get<UILabel>(name).text; }
    public static bool Shown(string name) { return GameObject.Find(name); }

    public void Dispose()
    {
        Console.SetOut(oldOut);
        Console.SetError(oldError);
        File.Delete(prefs);
        Assert.Equal("", errors.ToString());
    }
}
