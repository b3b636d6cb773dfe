/*
 * Checks single rules, some on bare objects and most in a running game. It covers how the model
 * maps selections to data, how vehicle commands pick types and pools, where the world back button
 * leads, how fades end, the limits on camera input, leaving the drone pathway and a failed bundle
 * download. The running tests start the Main scene and drive it with simulated time, button clicks
 * and raised touch gestures.
 */
using System;
using System.IO;
using System.Linq;
using strange.extensions.pool.api;
using strange.extensions.pool.impl;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the tour rests on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void Model_IndexesDataByEnumOrder_AndNoSelectionIsOutOfRange()
    {
        var model = new Model();
        model.InitData();
        Assert.Equal(PATHWAYS.NumberOfItems, model.SelectedPathway);
        Assert.Throws<ArgumentOutOfRangeException>(() => model.GetSelectedPathwayData());
        model.SelectedPathway = PATHWAYS.Transport;
        Assert.Equal(PATHWAYS.Transport, model.GetSelectedPathwayData().ID);
        Assert.Equal("Station", model.GetSelectedPathwayPanoramaName());
        Assert.Equal(2, model.GetSelectedPathwayFunFacts().Count);
        model.SelectedWorld = WORLDS.Coast;
        Assert.StartsWith("A harbour town", model.GetSelectedWorldDescription());
    }

    [Fact]
    public void SpawnVehicleCommand_DropsDuplicateVehicleTypes()
    {
        var data = new GameObject("Road").AddComponent<RoadVehicleData>();
        data.vehicles = new System.Collections.Generic.List<Vehicles> { Vehicles.Car_Green, Vehicles.Car_Green, Vehicles.Van_Blue, Vehicles.Car_Green };
        var command = new SpawnVehicleCommand(null, data);
        var types = (System.Collections.Generic.List<Vehicles>)typeof(SpawnVehicleCommand)
            .GetField("_vehiclePoolList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(command);
        Assert.Equal(new[] { Vehicles.Car_Green, Vehicles.Van_Blue }, types);
    }

    [Fact]
    public void RepoolVehicleCommand_ReturnsTheVehicleToThePoolOfItsName()
    {
        var pools = Enum.GetValues(typeof(Vehicles)).Cast<Vehicles>().ToDictionary(v => v, v => (IPool<GameObject>)new Pool<GameObject>
        {
            instanceProvider = new ResourceInstanceProvider(v.ToString(), 0),
            inflationType = PoolInflationType.INCREMENT,
        });
        GameObject van = pools[Vehicles.Van_Blue].GetInstance();
        Assert.Equal("Van_Blue_0", van.name);
        new RepoolVehicleCommand
        {
            _blueCar = pools[Vehicles.Car_Blue], _greenCar = pools[Vehicles.Car_Green], _redCar = pools[Vehicles.Car_Red],
            _whiteVan = pools[Vehicles.Van_White], _blueVan = pools[Vehicles.Van_Blue], _vehicleToPool = van,
        }.Execute();
        Assert.False(van.activeSelf);
        Assert.NotSame(van, pools[Vehicles.Car_Blue].GetInstance());
        Assert.Same(van, pools[Vehicles.Van_Blue].GetInstance());
    }

    [Fact]
    public void WorldUIBackButton_TargetFollowsPathwayAndPanorama()
    {
        Start();
        Run(5);
        var view = Find<UIWorldView>();
        string target = null;
        Signal<BackToWorldSelectionSignal>().AddListener(() => target = "selection");
        Signal<BackToWorldSignal>().AddListener(() => target = "world");
        Signal<BackToPathwaySignal>().AddListener(() => target = "pathway");
        // target is cleared before each click, so a click that raises no signal reads as null, not
        // as the last answer. The steps are: nothing entered gives selection, pathway gives world,
        // panorama gives pathway, leaving the panorama gives world, leaving the pathway gives
        // selection.
        Func<string> back = () => { target = null; view._backButton.onClick.Invoke(); return target; };
        Assert.Equal("selection", back());
        view.OnEnterPathway();
        Assert.Equal("world", back());
        view.OnEnterPanorama();
        Assert.Equal("pathway", back());
        view.OnExitPanorama();
        Assert.Equal("world", back());
        view.OnExitPathway();
        Assert.Equal("selection", back());
    }

    [Fact]
    public void Fades_EndFullyBlackAndBlocking_OrFullyClearAndOpen()
    {
        Start();
        Run(5);
        var splash = Find<UISplashView>().GetComponent<CanvasGroup>();
        Assert.False(splash.alpha > 0 || splash.blocksRaycasts);
        var fade = Find<UIBackgroundView>();
        var group = fade.GetComponent<CanvasGroup>();
        fade.FadeIn();
        // Each fade gets 1.1 seconds to settle, and alpha is compared to four decimal places.
        Run(1.1f);
        Assert.Equal(1f, group.alpha, 4);
        Assert.True(group.interactable && group.blocksRaycasts);
        fade.FadeOut();
        Run(1.1f);
        Assert.Equal(0f, group.alpha, 4);
        Assert.False(group.interactable || group.blocksRaycasts);
        // Fading out after half a fade in must still end fully clear and open, so an interrupted
        // fade cannot leave the screen part dark or blocking.
        fade.FadeIn();
        Run(0.5f);
        fade.FadeOut();
        Run(1.1f);
        Assert.Equal(0f, group.alpha, 4);
        Assert.False(group.interactable || group.blocksRaycasts);
    }

    [Fact]
    public void PanXZTouch_KeepsTheTargetInsideTheLimitCollider()
    {
        EnterWorld();
        Transform holder = Find<CameraView>()._cameraHolder.transform;
        // A swipe far past the limits must stop the holder at (50, 50, -50), and a pinch must then
        // change only its height, to 70.
        HedgehogTeam.EasyTouch.EasyTouch.RaiseSwipe(new Vector2(1000, -1000), 2);
        Assert.Equal(new Vector3(50, 50, -50), holder.position);
        HedgehogTeam.EasyTouch.EasyTouch.RaisePinch(true, 100);
        Assert.Equal(new Vector3(50, 70, -50), holder.position);
    }

    [Fact]
    public void SimpleMouseLook_ClampsThePitch()
    {
        EnterWorld();
        Transform camera = Find<CameraView>()._camera.transform;
        HedgehogTeam.EasyTouch.EasyTouch.RaiseSwipe(new Vector2(0, -500), 1);
        // forward.y of 0 is level and -1 is straight down; each long swipe must end exactly at one
        // of them.
        Assert.Equal(0f, camera.forward.y, 3);
        HedgehogTeam.EasyTouch.EasyTouch.RaiseSwipe(new Vector2(0, 2000), 1);
        Assert.Equal(-1f, camera.forward.y, 3);
    }

    [Fact]
    public void BackFromDronePathway_TurnsTheMainCameraBackOn()
    {
        EnterPathway(PATHWAYS.Drone);
        Tap(Find<UIWorldView>()._backButton);
        Assert.True(Find<CameraView>()._cameraHolder.activeSelf);
        Assert.False(Find<DroneView>()._cameraHolder.activeSelf);
        Assert.Equal(PATHWAYS.NumberOfItems, Model.SelectedPathway);
        Transform holder = Find<CameraView>()._cameraHolder.transform;
        Vector3 before = holder.position;
        // The holder moving under a swipe shows that touch input reaches the main camera again.
        HedgehogTeam.EasyTouch.EasyTouch.RaiseSwipe(new Vector2(50, 0), 2);
        Assert.NotEqual(before, holder.position);
    }

    [Fact]
    public void MissingWorldBundle_EndsTheLoadWithItsErrorLogged()
    {
        // Builds a temporary web root with only the assetbundles manifest, so the city_world
        // bundle is missing and the WWW stub answers 404. The next test's constructor sets
        // WWW_ROOT back.
        string root = Path.Combine(Path.GetTempPath(), "www-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(root, "assetbundles"));
        File.Copy(Path.Combine(RepoRoot(), "stubs", "www", "assetbundles", "assetbundles"), Path.Combine(root, "assetbundles", "assetbundles"));
        Environment.SetEnvironmentVariable("WWW_ROOT", root);
        EnterWorld();
        Assert.Contains("Failed downloading bundle city_world", Log.ToString());
        Assert.DoesNotContain("City", Engine.LoadedScenes);
        Assert.Equal(0f, Find<UILoadingView>().GetComponent<CanvasGroup>().alpha);
        Directory.Delete(root, true);
    }
}
