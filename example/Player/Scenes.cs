// The example player's scenes: each is built in code as its scene file would hold it, with the
// fields set as the inspector would set them. No game logic lives here.
using System;
using System.Linq;
using System.Reflection;
using SWS;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Visited greys a marker to half brightness, while NotVisited leaves it white; both go to
    /// every pathway view and the drone.
    /// </summary>
    public static readonly Color Visited = new Color(0.5f, 0.5f, 0.5f), NotVisited = Color.white;

    public static void Register()
    {
        // Each scene name is bound to a builder that makes that scene's objects; Main is a single
        // object with MainRoot.
        Engine.RegisterScene("Main", () => Make("Main", null, typeof(MainRoot)));
        Engine.RegisterScene("UI", BuildUI);
        // One scene per world except NumberOfItems, named after the enum value ("City", "Coast");
        // each lambda captures its own iteration's world, so each scene builds the right one.
        foreach (WORLDS world in Enum.GetValues(typeof(WORLDS)).Cast<WORLDS>().Where(w => w != WORLDS.NumberOfItems))
            Engine.RegisterScene(world.ToString(), () => BuildWorld(world));
        // The VehicleSpawner scene holds only a road network under its root object.
        Engine.RegisterScene("VehicleSpawner", () => BuildRoads(Make("VehicleSpawnerRoot", null, typeof(VehicleSpawnerRoot)).transform));
        // Lobby makes a LobbyView object as the child of a LobbyRoot object.
        Engine.RegisterScene("Lobby", () => Make("Lobby", Make("LobbyRoot", null, typeof(LobbyRoot)).transform, typeof(LobbyView)));
    }

    /// <summary>
    /// Components are added in the order given; with a parent, SetParent with false keeps the new
    /// object's local position, rotation and scale as created, so it starts at the parent's origin.
    /// </summary>
    public static GameObject Make(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name, components);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>Sets a serialized private field, as the inspector does.</summary>
    public static void Set(object target, string field, object value)
    {
        // GetField finds public and non-public instance fields of the target's runtime type, plus
        // public inherited ones, but not private fields of a base class; a name not found gives
        // null and SetValue then fails.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    private static Button MakeButton(string name, Transform parent)
    {
        // Image is listed before Button so the button has a graphic on its own object.
        return Make(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
    }

    private static TextMeshProUGUI MakeText(string name, Transform parent)
    {
        return Make(name, parent, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
    }

    private static void BuildUI()
    {
        Transform root = Make("UIRoot", null, typeof(UIRoot)).transform;
        Make("Background", root, typeof(CanvasGroup), typeof(UIBackgroundView));
        Make("Splash", root, typeof(CanvasGroup), typeof(UISplashView));

        // The loading view gets its icon and two text fields as children of its own object.
        var loading = Make("Loading", root, typeof(CanvasGroup), typeof(UILoadingView)).GetComponent<UILoadingView>();
        loading._loadingIcon = Make("Icon", loading.transform, typeof(Image)).GetComponent<Image>();
        loading._debugTMP = MakeText("Debug", loading.transform);
        loading._timerTMP = MakeText("Timer", loading.transform);

        var selection = Make("World Selection", root, typeof(CanvasGroup), typeof(UIWorldSelectionView)).GetComponent<UIWorldSelectionView>();
        // The selection view's CanvasGroup field points at the CanvasGroup on its own object,
        // which Show also reads to decide whether the panel is open.
        selection._canvasGroup = selection.GetComponent<CanvasGroup>();
        selection._buttonsContainer = Make("Buttons", selection.transform).transform;
        // One button per world in WORLDS order, named after it, so button index equals world value
        // (1 is Coast); each has an inactive "Visited" child object.
        for (int i = 0; i < (int)WORLDS.NumberOfItems; i++)
            Make("Visited", MakeButton(((WORLDS)i).ToString(), selection._buttonsContainer).transform).SetActive(false);

        // RectTransform comes first so the object gets a RectTransform instead of a Transform,
        // which the casts below need; the window is inset 40 units on every side.
        var help = Make("Help", root, typeof(RectTransform), typeof(Canvas), typeof(UIHelpView), typeof(UIWindowCentered)).GetComponent<UIHelpView>();
        ((RectTransform)help.transform).offsetMin = new Vector2(40, 40);
        ((RectTransform)help.transform).offsetMax = new Vector2(-40, -40);
        // The help window canvas and its three page canvases are separate, so the report can tell
        // which pages are enabled while the window is open.
        help._windowCanvas = help.GetComponent<Canvas>();
        help._worldCanvas = Make("World Page", help.transform, typeof(Canvas)).GetComponent<Canvas>();
        help._pathwayCanvas = Make("Pathway Page", help.transform, typeof(Canvas)).GetComponent<Canvas>();
        help._panoramaCanvas = Make("Panorama Page", help.transform, typeof(Canvas)).GetComponent<Canvas>();
        help._closeButton = MakeButton("Close", help.transform);

        var worldUI = Make("World UI", root, typeof(Canvas), typeof(UIWorldView)).GetComponent<UIWorldView>();
        worldUI._windowCanvas = worldUI.GetComponent<Canvas>();
        worldUI._backButton = MakeButton("Back", worldUI.transform);
        worldUI._helpButton = MakeButton("Help", worldUI.transform);

        var info = Make("Info", root, typeof(Canvas), typeof(UIInfoView)).GetComponent<UIInfoView>();
        info._tmpTitle = MakeText("Title", info.transform);
        info._tmpDescription = MakeText("Description", info.transform);
        info._buttonClose = MakeButton("Close", info.transform);

        // A shortcut button on its own object, bound to Coast, which the "tap button" command
        // presses.
        var tapWorld = Make("Coast Shortcut", root, typeof(Image), typeof(Button), typeof(TapWorldView)).GetComponent<TapWorldView>();
        tapWorld._buttonWorld = tapWorld.GetComponent<Button>();
        tapWorld._worldID = WORLDS.Coast;
    }

    private static void BuildWorld(WORLDS world)
    {
        // The world argument only sets WorldView.ID; all other content is the same for each world.
        Transform root = Make("WorldRoot", null, typeof(WorldRoot)).transform;

        // The hierarchy is Camera, then Camera Holder with touch and pan control, then Main Camera
        // with mouse look; the camera view keeps both the holder and the camera.
        var cameraView = Make("Camera", root, typeof(CameraView)).GetComponent<CameraView>();
        GameObject holder = Make("Camera Holder", cameraView.transform, typeof(CameraTouchControl), typeof(PanXZTouch));
        GameObject camera = Make("Main Camera", holder.transform, typeof(SimpleMouseLook));
        var look = camera.GetComponent<SimpleMouseLook>();
        look._camHolder = holder.transform;
        look.IsXCampled = true;
        look.HasAutoRotate = true;
        var pan = holder.GetComponent<PanXZTouch>();
        pan._cameraTarget = Make("Camera Target", root).transform;
        // The pan limit is a 100 by 40 by 100 box at the root's origin, since the new object
        // starts there and the collider keeps its default centre.
        var limit = Make("Camera Limit", root, typeof(BoxCollider)).GetComponent<BoxCollider>();
        limit.size = new Vector3(100, 40, 100);
        pan._limitCollider = limit;
        cameraView._cameraHolder = holder;
        cameraView._camera = camera;

        var worldView = Make("World", root, typeof(WorldView)).GetComponent<WorldView>();
        worldView.ID = world;
        // Environment is created first so it is the World object's first child, which the report
        // reads as the scenery.
        Make("World Environment", worldView.transform);
        Make("World Trees", worldView.transform);

        // Indexed by the pathway's enum value, so Environmental (0) is at (20, 10, 30) and
        // Transport (1) at (-25, 8, -10); only these two pathways get views.
        var targets = new[] { new Vector3(20, 10, 30), new Vector3(-25, 8, -10) };
        foreach (PATHWAYS id in new[] { PATHWAYS.Environmental, PATHWAYS.Transport })
        {
            var view = Make(id + " Pathway", root, typeof(PathwayView)).GetComponent<PathwayView>();
            view.PathwayID = id;
            view._colorVisited = Visited;
            view._colorNotVisited = NotVisited;
            view._pathway = Marker("Pathway Marker", view.transform, camera.transform, targets[(int)id]);
            view._pathwayTarget = Make("Pathway Target", view.transform);
            // The pathway target sits 5 above and 10 behind its marker; Transport's is turned to
            // (20, 15, 0) degrees, Environmental's to (20, 0, 0).
            view._pathwayTarget.transform.position = targets[(int)id] + new Vector3(0, 5, -10);
            view._pathwayTarget.transform.localRotation = Quaternion.Euler(20, 15 * (int)id, 0);
            view._panorama = Marker("Panorama Marker", view.transform, camera.transform, targets[(int)id] + Vector3.right * 4);
            view._factsContainer = Make("Facts", view.transform).transform;
            // Two facts per pathway, stacked 2 units apart at x minus 4; their child order is the
            // index that "tap fact" uses.
            for (int i = 0; i < 2; i++)
                Marker("Fact " + i, view._factsContainer, camera.transform, targets[(int)id] + new Vector3(-4, 2 * i, 0));
        }

        var drone = Make("Drone", root, typeof(DroneView)).GetComponent<DroneView>();
        drone._colorVisited = Visited;
        drone._colorNotVisited = NotVisited;
        // The drone marker floats at height 30, and the drone camera holder at height 80 above the
        // origin.
        drone._pathway = Marker("Drone Marker", drone.transform, camera.transform, new Vector3(0, 30, 0));
        drone._cameraHolder = Make("Drone Camera Holder", drone.transform);
        drone._cameraHolder.transform.position = new Vector3(0, 80, 0);
        drone._camera = Make("Drone Camera", drone._cameraHolder.transform);

        // Each world scene builds its own road network under its root.
        BuildRoads(root);

        var train = Make("Train", root, typeof(TrainFollowPath)).GetComponent<TrainFollowPath>();
        train.Path = Make("Rail", train.transform).transform;
        for (int i = 0; i < 6; i++)
            Make("Rail Point " + i, train.Path).transform.position = Quaternion.Euler(0, 60 * i, 0) * new Vector3(0, 0, 30);
        train._body = Make("Body", train.transform).transform;
        train._frontWheel = Make("Front Wheel", train.transform).transform;
        train._backWheel = Make("Back Wheel", train.transform).transform;
        train.StartWaypoint = 1;
        train.Duration = 12;

        var spawner = Make("Car Spawner", root, typeof(RoadCarSpawner)).GetComponent<RoadCarSpawner>();
        // The spawner's fields are set by name through Set, as they are not assigned directly like
        // the others.
        Set(spawner, "_thisPath", Road("Parking Road", root, new Vector3(30, 0, 30), new Vector3(30, 0, 10)));
        // Prefabs are loaded by resource names that match Vehicles values; a name with no resource
        // gives null in the list, since Resources.Load returns null then.
        Set(spawner, "_spawnObjects", new[] { "Car_Red", "Van_White" }.Select(Resources.Load<GameObject>).ToList());
        Set(spawner, "spawnTimeRange", new Vector2(5, 10));

        var grid = Make("Grid", root, typeof(RootPrefabLogic)).GetComponent<RootPrefabLogic>();
        // The grid's prefab is a plain object in the scene; it is set for 2 rows of 3.
        grid.Prefab = Make("Grid Tile", root);
        grid.Parent = grid.transform;
        grid.maxRows = 2;
        grid.maxInstancesPerRow = 3;
    }

    /// <summary>A world-space marker: a canvas that faces the camera, with a button below it.</summary>
    private static GameObject Marker(string name, Transform parent, Transform camera, Vector3 position)
    {
        // LookAtTarget turns the marker's canvas to face the camera every frame; the position is
        // set in world space after parenting.
        GameObject marker = Make(name, parent, typeof(Canvas), typeof(LookAtTarget));
        marker.transform.position = position;
        marker.GetComponent<LookAtTarget>()._target = camera;
        MakeButton("Button", marker.transform);
        return marker;
    }

    private static PathManager Road(string name, Transform parent, params Vector3[] points)
    {
        var road = Make(name, parent, typeof(PathManager)).GetComponent<PathManager>();
        // Waypoints are created in the order given, named "Waypoint 0" onward, at world positions.
        road.waypoints = points.Select((p, i) =>
        {
            Transform waypoint = Make("Waypoint " + i, road.transform).transform;
            waypoint.position = p;
            return waypoint;
        }).ToArray();
        return road;
    }

    /// <summary>The road network: one road with the default traffic, one with its own vehicle data.</summary>
    private static void BuildRoads(Transform parent)
    {
        GameObject roads = Make("Roads", parent, typeof(RoadView));
        roads.tag = "roadView";
        // Main Street runs along z = -5 from x = -20 to 20 through three waypoints.
        Road("Main Street", roads.transform, new Vector3(-20, 0, -5), new Vector3(0, 0, -5), new Vector3(20, 0, -5));
        var data = Road("Harbour Lane", roads.transform, new Vector3(-5, 0, -20), new Vector3(-5, 0, 20)).gameObject.AddComponent<RoadVehicleData>();
        // Harbour Lane's vehicle list names Car_Green twice, with spawn rates between 3 and 6.
        data.vehicles = new System.Collections.Generic.List<Vehicles> { Vehicles.Car_Green, Vehicles.Van_Blue, Vehicles.Car_Green };
        data.spawnRateRange = new Vector2(3, 6);
    }
}
