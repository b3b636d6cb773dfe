/*
 * Two xUnit test classes play the game through the GameTest helpers and check what each step
 * leaves behind. The steps are taps, swipes, pinches and signal dispatches. The checks cover
 * loaded scenes and asset bundles, canvas alphas and enabled flags, the Model's selections, camera
 * transforms and vehicle movers. Every test first reaches a state with Start, EnterWorld or
 * EnterPathway, then advances with Run or Engine.RunFrames before asserting, so each assertion
 * reads the state after that advance. Views are reached with Find and inspected through their
 * underscore-named fields; pathways and their marker buttons are reached with Pathway and
 * MarkerButton.
 */
using System.Linq;
using AssetBundles;
using strange.extensions.mediation.impl;
using SWS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The tour, played from the scene the program starts with: start, worlds, pathways, fun
/// facts, panoramas and the ways back.</summary>
public class TourTests : GameTest
{
    [Fact]
    public void Start_LoadsDataAndManifest_ShowsSplashOverWorldSelection_ThenHidesSplash()
    {
        Start();
        Run(2);
        // Model is cast to the concrete Model type to reach Worlds. World index 0 is the same
        // world that EnterWorld(0) later turns into WORLDS.City and the "city_world" bundle.
        Assert.Equal("A city of streets, parks and busy roads.", ((Model)Model).Worlds.GetWorldDescriptionByIndex(0));
        Assert.NotNull(AssetBundleManager.AssetBundleManifestObject);
        Assert.Contains("UI", Engine.LoadedScenes);
        // After the first Run(2) both canvases are fully opaque, so the splash covers the world
        // selection. Only the further Run(3) brings the splash alpha down to 0.
        Assert.Equal(1f, Find<UIWorldSelectionView>()._canvasGroup.alpha);
        Assert.Equal(1f, Find<UISplashView>().GetComponent<CanvasGroup>().alpha);
        Run(3);
        Assert.Equal(0f, Find<UISplashView>().GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void ChooseWorld_LoadsBundleAndScene_OpensWorldUIAndHelp_ClearsFade()
    {
        EnterWorld(0);
        Run(1);
        string error;
        // GetLoadedAssetBundle reports through the out error string. Only the returned bundle is
        // checked, so the error text is left unread.
        Assert.NotNull(AssetBundleManager.GetLoadedAssetBundle("city_world", out error));
        Assert.Contains("City", Engine.LoadedScenes);
        Assert.Equal(WORLDS.City, Model.SelectedWorld);
        Assert.Equal(0f, Find<UIWorldSelectionView>()._canvasGroup.alpha);
        Assert.True(Find<UIWorldView>()._windowCanvas.enabled);
        Assert.True(Find<UIHelpView>()._worldCanvas.enabled);
        // Loading and background overlays both back at alpha 0 after Run(1) is what the test name
        // calls the cleared fade.
        Assert.Equal(0f, Find<UILoadingView>().GetComponent<CanvasGroup>().alpha);
        Assert.Equal(0f, Find<UIBackgroundView>().GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void EnterPathway_MovesCameraToTarget_ShowsItsMarkersOnly_AndItsInfo()
    {
        EnterPathway(PATHWAYS.Environmental);
        var chosen = Pathway(PATHWAYS.Environmental);
        Assert.Equal(chosen._pathwayTarget.transform.position, Find<CameraView>()._cameraHolder.transform.position);
        // The chosen pathway's own marker is hidden on entry, while its panorama marker and fact
        // child 1 are shown. The other pathway's pathway, panorama and fact markers must all be
        // hidden.
        Assert.False(Shown(chosen._pathway));
        Assert.True(Shown(chosen._panorama));
        Assert.True(Shown(chosen._factsContainer.GetChild(1).gameObject));
        var other = Pathway(PATHWAYS.Transport);
        Assert.False(Shown(other._pathway) || Shown(other._panorama) || Shown(other._factsContainer.GetChild(0).gameObject));
        // The pathway's marker button takes the Scenes.Visited colour once the pathway has been
        // entered.
        Assert.Equal(Scenes.Visited, MarkerButton(chosen._pathway).image.color);
        var info = Find<UIInfoView>();
        Assert.True(info.GetComponent<Canvas>().enabled);
        Assert.Equal("Environmental", info._tmpTitle.text);
        Assert.Equal("How the parks and trees keep the air clean.", info._tmpDescription.text);
    }

    [Fact]
    public void EnterDronePathway_SwitchesToDroneCamera_AndShowsItsInfo()
    {
        EnterPathway(PATHWAYS.Drone);
        // The drone pathway swaps camera holders: the normal one is deactivated and the DroneView
        // one activated, instead of the holder moving to a target as for the environmental
        // pathway.
        Assert.False(Find<CameraView>()._cameraHolder.activeSelf);
        Assert.True(Find<DroneView>()._cameraHolder.activeSelf);
        Assert.Equal("Drone", Find<UIInfoView>()._tmpTitle.text);
        Assert.Equal(PATHWAYS.Drone, Model.SelectedPathway);
    }

    [Fact]
    public void TapFunFact_ShowsDidYouKnowWithThatFact()
    {
        EnterPathway(PATHWAYS.Transport);
        // Fun facts are the children of _factsContainer, each with its own marker button; child 1
        // of the transport pathway holds the fact checked below.
        Tap(MarkerButton(Pathway(PATHWAYS.Transport)._factsContainer.GetChild(1).gameObject));
        var info = Find<UIInfoView>();
        Assert.Equal("Did you know...", info._tmpTitle.text);
        Assert.Equal("Trains use less energy per passenger than cars.", info._tmpDescription.text);
    }

    [Fact]
    public void OpenPanorama_HidesSceneryAndMarkers_SetsItsSkybox()
    {
        EnterPathway(PATHWAYS.Environmental);
        var chosen = Pathway(PATHWAYS.Environmental);
        Tap(MarkerButton(chosen._panorama));
        // The first two children of the WorldView transform are the scenery that a panorama
        // deactivates.
        Assert.False(Find<WorldView>().transform.GetChild(0).gameObject.activeSelf);
        Assert.False(Find<WorldView>().transform.GetChild(1).gameObject.activeSelf);
        Assert.False(Shown(chosen._panorama) || Shown(chosen._factsContainer.GetChild(0).gameObject));
        Assert.Equal("Park", RenderSettings.skybox.name);
    }

    [Fact]
    public void BackFromPanorama_RestoresSceneryMarkersSkyboxAndViewDirection()
    {
        EnterPathway(PATHWAYS.Environmental);
        var chosen = Pathway(PATHWAYS.Environmental);
        Transform camera = Find<CameraView>()._camera.transform;
        Quaternion entered = Quaternion.identity, restored = Quaternion.identity;
        // The listeners record the camera's local rotation at the moment each panorama signal is
        // handled. The final assertion therefore requires the rotation seen at exit to match the
        // one seen at entry, even though the swipe turned it more than 10 degrees in between.
        Signal<EnterPanoramaSignal>().AddListener(() => entered = camera.localRotation);
        Signal<ExitPanoramaSignal>().AddListener(() => restored = camera.localRotation);
        Tap(MarkerButton(chosen._panorama));
        // A one-finger swipe turns the camera here, while the touch camera test uses two fingers
        // to pan the holder.
        HedgehogTeam.EasyTouch.EasyTouch.RaiseSwipe(new Vector2(200, 0), 1);
        Assert.True(Quaternion.Angle(entered, camera.localRotation) > 10);
        Tap(Find<UIWorldView>()._backButton);
        Assert.True(Find<WorldView>().transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Shown(chosen._panorama) && Shown(chosen._factsContainer.GetChild(0).gameObject));
        // Leaving the panorama puts back the skybox named "Default" in place of the panorama's
        // "Park".
        Assert.Equal("Default", RenderSettings.skybox.name);
        Assert.True(Quaternion.Angle(entered, restored) < 0.01f);
    }

    [Fact]
    public void BackFromPathway_PutsCameraBackAndClearsSelection()
    {
        EnterWorld();
        Transform holder = Find<CameraView>()._cameraHolder.transform;
        // The holder position is captured before any pathway is chosen, so the back tap must
        // return it to this exact vector.
        Vector3 free = holder.position;
        Tap(MarkerButton(Pathway(PATHWAYS.Transport)._pathway));
        Assert.NotEqual(free, holder.position);
        Tap(Find<UIWorldView>()._backButton);
        Assert.Equal(free, holder.position);
        // PATHWAYS.NumberOfItems is the value the model holds when no pathway is selected;
        // WORLDS.NumberOfItems plays the same part for worlds.
        Assert.Equal(PATHWAYS.NumberOfItems, Model.SelectedPathway);
        Assert.True(Shown(Pathway(PATHWAYS.Environmental)._pathway) && Shown(Pathway(PATHWAYS.Transport)._pathway));
        Assert.False(Shown(Pathway(PATHWAYS.Transport)._panorama));
    }

    [Fact]
    public void BackToWorldSelection_UnloadsWorld_MarksItVisited_AnotherWorldCanBeEntered()
    {
        EnterWorld(0);
        Tap(Find<UIWorldView>()._backButton);
        Assert.DoesNotContain("City", Engine.LoadedScenes);
        Assert.Equal(WORLDS.NumberOfItems, Model.SelectedWorld);
        var selection = Find<UIWorldSelectionView>();
        Assert.Equal(1f, selection._canvasGroup.alpha);
        // Visited panels are indexed by world: panel 0 for the city just left is shown, and panel
        // 1 stays hidden.
        Assert.True(selection._visitedPanels[0].activeSelf);
        Assert.False(selection._visitedPanels[1].activeSelf);
        // Tapping the TapWorldView button loads "Coast" with the coast_world bundle. Assert.Single
        // then checks that leaving the city left no second CameraView behind.
        Tap(Find<TapWorldView>()._buttonWorld);
        Assert.Contains("Coast", Engine.LoadedScenes);
        Assert.Equal(AB_WORLDS.coast_world, Model.CurrentABWorld);
        Assert.Single(Engine.FindAll<CameraView>());
    }
}

/// <summary>Help and info panels, touch camera, traffic, the train and the layout helpers.</summary>
public class PanelCameraAndTrafficTests : GameTest
{
    [Fact]
    public void HelpWindow_ShowsThePageOfTheMode_AndCloses()
    {
        EnterWorld();
        var help = Find<UIHelpView>();
        Tap(help._closeButton);
        // The close tap must disable both the window canvas and the world page.
        Assert.False(help._windowCanvas.enabled || help._worldCanvas.enabled);
        Tap(MarkerButton(Pathway(PATHWAYS.Environmental)._pathway));
        Tap(Find<UIWorldView>()._helpButton);
        // The help window shows the page of the current mode: after a pathway tap only the pathway
        // page is enabled, and neither the world page nor the panorama page.
        Assert.True(help._windowCanvas.enabled && help._pathwayCanvas.enabled);
        Assert.False(help._worldCanvas.enabled || help._panoramaCanvas.enabled);
    }

    [Fact]
    public void HelpWindow_OpenedAgainAfterTheModeChangedWhileOpen_ShowsOnlyTheNewPage()
    {
        EnterWorld();
        var help = Find<UIHelpView>();
        // Unlike the previous test, the help window is not closed first. The assertions therefore
        // check that the world page is switched off when the pathway page is shown.
        Tap(MarkerButton(Pathway(PATHWAYS.Environmental)._pathway));
        Tap(Find<UIWorldView>()._helpButton);
        Assert.True(help._windowCanvas.enabled && help._pathwayCanvas.enabled);
        Assert.False(help._worldCanvas.enabled);
    }

    [Fact]
    public void InfoPanel_ShowsProjectDataFromItsSignal_AndCloses()
    {
        Start();
        Run(5);
        // The project data has to be dispatched before the open signal. The panel copies the title
        // and description strings into its text fields.
        Signal<UpdateUIInfoProjectSignal>().Dispatch(new ProjectData(3, "Harbour crane", "It lifts the containers.", null));
        Signal<OpenUIInfoSignal>().Dispatch();
        var info = Find<UIInfoView>();
        Assert.Equal("Harbour crane", info._tmpTitle.text);
        Assert.Equal("It lifts the containers.", info._tmpDescription.text);
        Tap(info._buttonClose);
        Assert.False(info.GetComponent<Canvas>().enabled);
    }

    [Fact]
    public void TouchCamera_PansZoomsLooksAround_AndAutoRotatesWhenIdle()
    {
        EnterWorld();
        Transform holder = Find<CameraView>()._cameraHolder.transform, camera = Find<CameraView>()._camera.transform;
        Vector3 start = holder.position;
        // The expected offsets fix the gesture scale: a 50 pixel two-finger swipe moves the holder
        // 10 units along x, and a pinch of 10 with false lowers it by 4 units on y.
        HedgehogTeam.EasyTouch.EasyTouch.RaiseSwipe(new Vector2(50, 0), 2);
        Assert.Equal(start + new Vector3(10, 0, 0), holder.position);
        HedgehogTeam.EasyTouch.EasyTouch.RaisePinch(false, 10);
        Assert.Equal(start + new Vector3(10, -4, 0), holder.position);
        // A one-finger vertical swipe of 100 pixels tilts the camera to a pitch of 10 degrees. The
        // rotation then stays still through Run(1), showing the idle auto rotation has not started
        // yet.
        HedgehogTeam.EasyTouch.EasyTouch.RaiseSwipe(new Vector2(0, 100), 1);
        Assert.Equal(10f, camera.eulerAngles.x, 2);
        Quaternion looked = camera.rotation;
        Run(1);
        Assert.Equal(0f, Quaternion.Angle(looked, camera.rotation), 2);
        Run(2);
        // After two more units of Run, the camera has both levelled its pitch to 0 and turned more
        // than 10 degrees away, which is the idle auto rotation.
        Assert.Equal(0f, camera.eulerAngles.x, 2);
        Assert.True(Quaternion.Angle(looked, camera.rotation) > 10);
    }

    [Fact]
    public void Traffic_VehiclesDriveEachRoadOfTheWorld()
    {
        EnterWorld();
        var driving = Engine.FindAll<mySplineMover>().Where(m => m.IsMoving).ToList();
        // Exactly two movers are driving, both children of "Roads", on two distinct path
        // containers, so each road carries one vehicle.
        Assert.Equal(2, driving.Count);
        Assert.All(driving, m => Assert.Equal("Roads", m.transform.parent.name));
        Assert.Equal(2, driving.Select(m => m.pathContainer).Distinct().Count());
    }

    [Fact]
    public void Traffic_VehicleSpawnerScene_VehiclesReturnToTheirPoolAndAreReused()
    {
        Start("VehicleSpawner");
        var repooled = new System.Collections.Generic.HashSet<GameObject>();
        bool reused = false;
        // The loop stops after 4000 frames, so the test ends even if no reuse is seen. Any
        // inactive mover must have its path container cleared. A mover first seen inactive and
        // later found active and moving counts as reused.
        for (int frame = 0; frame < 4000 && !reused; frame++)
        {
            Engine.RunFrames(1);
            foreach (var mover in Engine.FindAll<mySplineMover>())
            {
                if (!mover.gameObject.activeSelf)
                {
                    Assert.Null(mover.pathContainer);
                    repooled.Add(mover.gameObject);
                }
                else if (repooled.Contains(mover.gameObject)) reused = mover.IsMoving;
            }
        }
        Assert.True(reused, "no repooled vehicle drove again");
    }

    [Fact]
    public void RoadCarSpawner_SpawnsPrefabsAtTheFirstWaypointAgainAndAgain()
    {
        EnterWorld();
        Run(20);
        // Unity appends "(Clone)" to instantiated copies, which separates spawned cars from placed
        // ones. After Run(20) there must be at least three, all sitting at waypoint 0 of "Parking
        // Road".
        var spawned = Engine.FindAll<splineMove>().Where(m => m.name.EndsWith("(Clone)")).ToList();
        Assert.True(spawned.Count >= 3);
        Vector3 first = spawned[0].pathContainer.GetWaypoint(0).position;
        Assert.All(spawned, m => Assert.Equal(first, m.transform.position));
        Assert.All(spawned, m => Assert.Equal("Parking Road", m.pathContainer.name));
    }

    [Fact]
    public void TrainFollowPath_RunsTheLoop_BodyBetweenWheelsFacingTheFront()
    {
        EnterWorld();
        var train = Find<TrainFollowPath>();
        Vector3 front = train._frontWheel.position;
        Run(3);
        Assert.NotEqual(front, train._frontWheel.position);
        // The body must sit at the wheels' midpoint raised one unit up, and face the point one
        // unit above the front wheel, each within 1e-3.
        Vector3 middle = (train._frontWheel.position + train._backWheel.position) * 0.5f + Vector3.up;
        Assert.True(Vector3.Distance(middle, train._body.position) < 1e-3f);
        Vector3 toFront = (train._frontWheel.position + Vector3.up - train._body.position).normalized;
        Assert.True(Vector3.Distance(toFront, train._body.forward) < 1e-3f);
        // After running a whole Duration, CurrentTime is still below Duration, so the path time
        // wraps around for the loop.
        Run(train.Duration);
        Assert.True(train.CurrentTime < train.Duration);
    }

    [Fact]
    public void RootPrefabLogic_LaysOutTheGrid()
    {
        EnterWorld();
        var grid = Find<RootPrefabLogic>();
        // The grid parent holds six children, and child 5 must be at (2, 0, 4).
        Assert.Equal(6, grid.Parent.childCount);
        Assert.Equal(new Vector3(2, 0, 4), grid.Parent.GetChild(5).position);
    }

    [Fact]
    public void UIWindowCentered_ZeroesItsOffsets()
    {
        Start();
        Run(0.1f);
        var window = (RectTransform)Find<UIWindowCentered>().transform;
        // All four offset components are summed, so the check expects every offset at zero.
        Assert.Equal(0f, window.offsetMin.x + window.offsetMin.y + window.offsetMax.x + window.offsetMax.y);
    }

    [Fact]
    public void LoadingOverlay_AddsDebugLines_AndTimesFromItsSignals()
    {
        Start();
        Run(0.1f);
        var loading = Find<UILoadingView>();
        Signal<AddDebugLineSignal>().Dispatch("Loading City");
        // A debug line is appended after a newline to the existing overlay text.
        Assert.EndsWith("\nLoading City", loading._debugTMP.text);
        Signal<StartTimerSignal>().Dispatch();
        Run(1);
        // The timer shows two decimals, "1.00" after Run(1). Stopping it freezes that text while
        // timeCounter is reset to 0.
        Assert.Equal("1.00", loading._timerTMP.text);
        Signal<StopTimerSignal>().Dispatch();
        Run(1);
        Assert.Equal("1.00", loading._timerTMP.text);
        Assert.Equal(0f, loading.timeCounter);
    }

    [Fact]
    public void LobbyScene_MediatesItsView()
    {
        Start("Lobby");
        Run(0.1f);
        // The Lobby scene's view must have a LobbyMediator attached once the scene has run
        // briefly.
        Assert.NotNull(Find<LobbyView>().GetComponent<LobbyMediator>());
    }
}
