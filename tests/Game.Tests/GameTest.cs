/*
 * Gives each test a fresh start. The constructor resets the engine, sends console output into Log
 * so tests can check the logged text, points the web stub at stubs/www, seeds Random with 7 and
 * registers the scenes, and Dispose puts the console back. The helpers start a scene, run
 * simulated time, find objects and resolve bindings from the first context. Tests run one at a
 * time because the engine, Console.Out, the environment variable and Random are shared by the
 * whole process.
 */
using System;
using System.IO;
using System.Linq;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from a clean engine with the player's scenes, the game's log captured.</summary>
public abstract class GameTest : IDisposable
{
    private readonly TextWriter _console = Console.Out;
    protected readonly StringWriter Log = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        Console.SetOut(Log);
        Environment.SetEnvironmentVariable("WWW_ROOT", Path.Combine(RepoRoot(), "stubs", "www"));
        UnityEngine.Random.InitState(7);
        Scenes.Register();
    }

    public void Dispose() { Console.SetOut(_console); }

    protected static string RepoRoot()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!Directory.Exists(Path.Combine(dir.FullName, "stubs"))) dir = dir.Parent;
        return dir.FullName;
    }

    protected static void Start(string scene = "Main") { SceneManager.LoadSceneAsync(scene); }
    protected static void Run(float seconds) { Engine.RunSeconds(seconds); }
    protected static T Find<T>() { return Engine.FindAll<T>().First(); }
    protected static IModel Model { get { return Context.firstContext.injectionBinder.GetInstance<IModel>(); } }
    protected static T Signal<T>() { return Context.firstContext.injectionBinder.GetInstance<T>(); }

    /// <summary>
    /// Fails when the button is not visible instead of clicking it anyway, then runs two seconds so
    /// the click's effects can play out before the test looks.
    /// </summary>
    protected static void Tap(Button button)
    {
        Assert.True(Program.Visible(button), "the button is not on screen");
        button.onClick.Invoke();
        Run(2);
    }

    protected static Button MarkerButton(GameObject marker) { return marker.GetComponentInChildren<Button>(); }
    protected static PathwayView Pathway(PATHWAYS id) { return Engine.FindAll<PathwayView>().Single(p => p.PathwayID == id); }
    protected static bool Shown(GameObject marker) { return marker.GetComponent<Canvas>().enabled; }

    /// <summary>Starts the game, waits out the splash and enters a world from the selection.</summary>
    protected static void EnterWorld(int index = 0)
    {
        Start();
        Run(5);
        Tap(Find<UIWorldSelectionView>()._buttons[index]);
    }

    protected static void EnterPathway(PATHWAYS id)
    {
        EnterWorld();
        // The drone's marker sits on DroneView; any other pathway is looked up by its PathwayID,
        // and Single throws if no view or several views carry that id.
        Tap(MarkerButton(id == PATHWAYS.Drone ? Find<DroneView>()._pathway : Pathway(id)._pathway));
    }
}
