// The example player: the host's part. It registers the scenes, starts the first one, runs game
// time, turns typed commands into taps and touches, and prints what the screen shows.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using strange.extensions.context.impl;
using SWS;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using HedgehogTeam.EasyTouch;

public static class Program
{
    /// <summary>
    /// The real standard output, kept before Console.Out is redirected, so only the screen report
    /// and command replies reach it.
    /// </summary>
    private static TextWriter screen;

    public static void Main(string[] args)
    {
        // The invariant culture makes float.Parse and the F1 and F2 formats use a dot as the
        // decimal point on every machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        screen = Console.Out;
        // From here on, any other Console.Out writes go to standard error and stay out of the
        // screen report.
        Console.SetOut(Console.Error);
        // A WWW_ROOT already set is kept; otherwise the stubs/www folder is used, and a null from
        // FindBundles leaves the variable unset.
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("WWW_ROOT")))
            Environment.SetEnvironmentVariable("WWW_ROOT", FindBundles());

        Scenes.Register();
        // The first argument names the starting scene, "Main" by default, and two seconds of game
        // time run before the first report.
        SceneManager.LoadSceneAsync(args.Length > 0 ? args[0] : "Main");
        Engine.RunSeconds(2);
        Show();
        string line;
        while ((line = Console.In.ReadLine()) != null)
        {
            // Words are split on single spaces with empty entries removed, so "  tap   world 1 "
            // gives tap, world, 1.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (words[0] == "quit") break;
            screen.WriteLine("> " + line.Trim());
            // Each command is echoed, then run, and any reply is printed; two more seconds always
            // run before the next report, so "wait 3" advances five seconds in all.
            string said = Play(words);
            if (said != null) screen.WriteLine(said);
            Engine.RunSeconds(2);
            Show();
        }
    }

    /// <summary>The bundle server's stand-in folder, stubs/www, found above the build output.</summary>
    private static string FindBundles()
    {
        // Walks up from the build output folder through every parent and returns the first
        // stubs/www found, or null at the file system root.
        for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            if (Directory.Exists(Path.Combine(dir.FullName, "stubs", "www"))) return Path.Combine(dir.FullName, "stubs", "www");
        return null;
    }

    private static string Play(string[] w)
    {
        // Two-word commands are matched on the first two words, so "tap world 1" matches "tap
        // world"; where a third word is parsed it must be present and numeric.
        string command = string.Join(" ", w.Take(2));
        switch (command)
        {
            // The index counts world buttons in creation order; an index past the end gives null
            // from ElementAtOrDefault, and Tap then replies "nothing to tap there".
            case "tap world": return Tap(Find<UIWorldSelectionView>()?._buttons.ElementAtOrDefault(int.Parse(w[2])));
            case "tap button": return Tap(Find<TapWorldView>()?._buttonWorld);
            case "tap pathway":
                // The word is compared with PathwayID's text, so for the pathway views built with
                // PATHWAYS values it is a name such as Transport; a matching pathway view wins
                // over the drone.
                var pathway = Engine.FindAll<PathwayView>().FirstOrDefault(p => p.PathwayID.ToString() == w[2]);
                var drone = Engine.FindAll<DroneView>().FirstOrDefault(d => d.PathwayID.ToString() == w[2]);
                return Tap((pathway != null ? pathway._pathway : drone?._pathway)?.GetComponentInChildren<Button>());
            case "tap fact":
                // Picks child n of each pathway's facts container, if it has that many, and taps
                // the first such button that is visible; "tap fact 1" means each pathway's second
                // fact.
                return Tap(Engine.FindAll<PathwayView>().Select(p => p._factsContainer.childCount > int.Parse(w[2]) ? p._factsContainer.GetChild(int.Parse(w[2])).GetComponentInChildren<Button>() : null).FirstOrDefault(Visible));
            case "tap panorama": return Tap(Engine.FindAll<PathwayView>().Select(p => p._panorama.GetComponentInChildren<Button>()).FirstOrDefault(Visible));
            case "close help": return Tap(Find<UIHelpView>()?._closeButton);
            case "close info": return Tap(Find<UIInfoView>()?._buttonClose);
        }
        switch (w[0])
        {
            case "back": return Tap(Find<UIWorldView>()?._backButton);
            case "help": return Tap(Find<UIWorldView>()?._helpButton);
            case "swipe":
                EasyTouch.RaiseSwipe(new Vector2(float.Parse(w[1]), float.Parse(w[2])), int.Parse(w[3]));
                return null;
            case "pinch":
                // Any word other than "in" pinches out; 25 steps are raised either way.
                EasyTouch.RaisePinch(w[1] == "in", 25);
                return null;
            case "wait":
                Engine.RunSeconds(float.Parse(w[1]));
                return null;
            // Does nothing itself; the loop's two-second run and report follow as for any command.
            case "look": return null;
        }
        return "unknown command: " + string.Join(" ", w);
    }

    private static T Find<T>() { return Engine.FindAll<T>().FirstOrDefault(); }

    /// <summary>A button can be tapped when its object is active and no canvas or canvas group above it hides it.</summary>
    public static bool Visible(Button button)
    {
        if (button == null || !button.gameObject.activeInHierarchy) return false;
        for (Transform t = button.transform; t != null; t = t.parent)
        {
            var canvas = t.GetComponent<Canvas>();
            var group = t.GetComponent<CanvasGroup>();
            // && binds tighter than ||, so either a disabled Canvas or a CanvasGroup at zero alpha
            // on the button or any ancestor hides it.
            if (canvas != null && !canvas.enabled || group != null && group.alpha <= 0) return false;
        }
        return true;
    }

    private static string Tap(Button button)
    {
        if (!Visible(button)) return "nothing to tap there";
        // onClick is invoked directly, so the button's listeners run even if the Button component
        // is not interactable.
        button.onClick.Invoke();
        return null;
    }

    private static string Shown(Component c)
    {
        var group = c.GetComponent<CanvasGroup>();
        var canvas = c.GetComponent<Canvas>();
        // A CanvasGroup, when present, decides by its alpha alone, even if a Canvas sits on the
        // same object; otherwise an enabled Canvas means open, and neither means not shown.
        return group != null ? (group.alpha > 0 ? "open" : null) : canvas != null && canvas.enabled ? "open" : null;
    }

    public static void Show()
    {
        screen.WriteLine("-- t = {0:F1} s, scenes: {1}", Time.time, string.Join(", ", Engine.LoadedScenes));
        var panels = new[]
        {
            ("splash", (Component)Find<UISplashView>()), ("loading", Find<UILoadingView>()),
            ("world selection", Find<UIWorldSelectionView>()), ("world UI", Find<UIWorldView>()),
            ("help", Find<UIHelpView>()), ("info", Find<UIInfoView>()),
        };
        // Panels whose view is missing or hidden are left out, so the list can be empty.
        screen.WriteLine("   panels: " + string.Join(", ", panels.Where(p => p.Item2 != null && Shown(p.Item2) != null).Select(p => p.Item1)));
        var help = Find<UIHelpView>();
        // Help pages are listed only while the help window's canvas is enabled, and every enabled
        // page canvas is named.
        if (help != null && help._windowCanvas.enabled)
            screen.WriteLine("   help page: " + string.Join(", ", new[] { ("world", help._worldCanvas), ("pathway", help._pathwayCanvas), ("panorama", help._panoramaCanvas) }.Where(p => p.Item2.enabled).Select(p => p.Item1)));
        var info = Find<UIInfoView>();
        if (info != null && info.GetComponent<Canvas>().enabled)
            screen.WriteLine("   info: " + info._tmpTitle.text + " | " + info._tmpDescription.text);
        var fade = Find<UIBackgroundView>();
        if (fade != null) screen.WriteLine("   black fade: {0:F2}", fade.GetComponent<CanvasGroup>().alpha);
        screen.WriteLine("   skybox: " + (RenderSettings.skybox == null ? "none" : RenderSettings.skybox.name));
        // The model is read only when a first context exists and IModel is bound, so the report
        // also works before the context has started.
        var model = Context.firstContext?.injectionBinder.Find(typeof(IModel), null) != null ? Context.firstContext.injectionBinder.GetInstance<IModel>() : null;
        if (model != null) screen.WriteLine("   selected: world {0}, pathway {1}", model.SelectedWorld, model.SelectedPathway);
        var camera = Find<CameraView>();
        if (camera != null)
        {
            screen.WriteLine("   camera holder: {0} at {1}, view {2}", camera._cameraHolder.activeSelf ? "on" : "off", camera._cameraHolder.transform.position, camera._camera.transform.eulerAngles);
            var drone = Find<DroneView>();
            if (drone != null) screen.WriteLine("   drone camera: " + (drone._cameraHolder.activeSelf ? "on" : "off"));
            // Enabled world-space marker canvases are named by parent and canvas, with " Pathway"
            // cut from the parent, giving e.g. "Transport/Pathway Marker", "Facts/Fact 0" or
            // "Drone/Drone Marker".
            var markers = Engine.FindAll<Canvas>().Where(c => c.enabled && c.GetComponent<LookAtTarget>() != null).Select(c => c.transform.parent.name.Replace(" Pathway", "") + "/" + c.name);
            screen.WriteLine("   markers: " + string.Join(", ", markers));
            var world = Engine.FindAll<WorldView>().FirstOrDefault();
            // The world view's first child is the scenery reported, which Scenes builds as "World
            // Environment".
            if (world != null) screen.WriteLine("   scenery: " + (world.transform.GetChild(0).gameObject.activeSelf ? "shown" : "hidden"));
        }
        var moving = Engine.FindAll<splineMove>().Where(m => m.gameObject.activeInHierarchy && m.IsMoving).Select(m => m.name).ToList();
        // Vehicle movement is reported only in scenes that contain a RoadView.
        if (Engine.FindAll<RoadView>().Any()) screen.WriteLine("   vehicles driving: {0} {1}", moving.Count, string.Join(" ", moving));
        screen.Flush();
    }
}
