using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from empty saved data, a fixed random seed and an unpaid store, and
/// drives the game through the example's typed commands.</summary>
public abstract class GameTest : IDisposable
{
    protected const string Content = "Canvas/nodeShop/Scroll View/Viewport/Content/";
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly CultureInfo culture = CultureInfo.CurrentCulture;

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(1);
        Stores.Store.approves = false;
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        CultureInfo.CurrentCulture = culture;
        Stores.Store.approves = false;
    }

    protected string Log { get { return log.ToString(); } }
    protected static void Do(string command) { Assert.Equal("", Player.Do(command)); }
    protected static void Wait(float seconds) { Do(FormattableString.Invariant($"wait {seconds}")); }
    protected static string Text(string path) { return Player.TextAt(path); }
    protected static bool Active(string path) { return Player.Find(path)?.activeInHierarchy == true; }
    protected static GameObject[] Clones(string name) { return Engine.Objects.Where(o => o.name == name + "(Clone)").ToArray(); }

    protected static GameObject Enemy() { return Engine.Objects.FirstOrDefault(o => o.tag == "huairen"); }

    /// <summary>The title screen with its menu shown.</summary>
    protected static void Title()
    {
        Player.Boot();
        Wait(1.5f);
    }

    /// <summary>Start from the title screen into "ripigu_1_1".</summary>
    protected static void StartRun()
    {
        Title();
        Do("click Canvas/Start");
        Wait(0.2f);
    }

    protected static void Touch(Vector3 world)
    {
        Vector3 screen = Camera.main.WorldToScreenPoint(world);
        Do(FormattableString.Invariant($"down Canvas/Panel {screen.x} {screen.y}"));
    }

    /// <summary>Keeps a finger on the target until it is gone, the touch panel is hidden or the
    /// time is up, then lifts it.</summary>
    protected static void WalkInto(GameObject target, float seconds)
    {
        for (int i = 0; i < seconds / Player.FrameTime && target != null && Active("Canvas/Panel"); i++) Touch(target.transform.position);
        Player.Do("up Canvas/Panel 0 0");
    }
}
