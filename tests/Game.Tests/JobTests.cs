using System.Linq;
using AssetBundles;
using strange.extensions.mediation.impl;
using SWS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job, each played from the scene the program starts with.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void Start_LoadsDataAndManifest_ShowsSplashOverWorldSelection_ThenHidesSplash()
    {
        Start();
        Run(2);
        Assert.Equal("A city of streets, parks and busy roads.", ((Model)Model).Worlds.GetWorldDescriptionByIndex(0));
        Assert.NotNull(AssetBundleManager.AssetBundleManifestObject);
        Assert.Contains("UI", Engine.LoadedScenes);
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
        Assert.NotNull(AssetBundleManager.GetLoadedAssetBundle("city_world", out error));
        Assert.Contains("City", Engine.LoadedScenes);
        Assert.Equal(WORLDS.City, Model.SelectedWorld);
        Assert.Equal(0f, Find<UIWorldSelectionView>()._canvasGroup.alpha);
        Assert.True(Find<UIWorldView>()._windowCanvas.enabled);
        Assert.True(Find<UIHelpView>()._worldCanvas.enabled);
        Assert.Equal(0f, Find<UILoadingView>().GetComponent<CanvasGroup>().alpha);
        Assert.Equal(0f, Find<UIBackgroundView>().GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void EnterPathway_MovesCameraToTarget_ShowsItsMarkersOnly_AndItsInfo()
    {
        EnterPathway(PATHWAYS.Environmental);
        var chosen = Pathway(PATHWAYS.Environmental);
        Assert.Equal(chosen._pathwayTarget.transform.position, Find<CameraView>()._cameraHolder.transform.position);
        Assert.False(Shown(chosen._pathway));
        Assert.True(Shown(chosen._panorama));
        Assert.True(Shown(chosen._factsContainer.GetChild(1).gameObject));
        var other = Pathway(PATHWAYS.Transport);
        Assert.False(Shown(other._pathway) || Shown(other._panorama) || Shown(other._factsContainer.GetChild(0).gameObject));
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
        Assert.False(Find<CameraView>()._cameraHolder.activeSelf);
        Assert.True(Find<DroneView>()._cameraHolder.activeSelf);
        Assert.Equal("Drone", Find<UIInfoView>()._tmpTitle.text);
        Assert.Equal(PATHWAYS.Drone, Model.SelectedPathway);
    }

    [Fact]
    public void TapFunFact_ShowsDidYouKnowWithThatFact()
    {
        EnterPathway(PATHWAYS.Transport);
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
        Signal<EnterPanoramaSignal>().AddListener(() => entered = camera.localRotation);
        Signal<ExitPanoramaSignal>().AddListener(() => restored = camera.localRotation);
        Tap(MarkerButton(chosen._panorama));
        HedgehogTeam.EasyTouch.EasyTouch.RaiseSwipe(new Vector2(200, 0), 1);
        Assert.True(Quaternion.Angle(entered, camera.localRotation) > 10);
        Tap(Find<UIWorldView>()._backButton);
        Assert.True(Find<WorldView>().transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Shown(chosen._panorama) && Shown(chosen._factsContainer.GetChild(0).gameObject));
        Assert.Equal("Default", RenderSettings.skybox.name);
        Assert.True(Quaternion.Angle(entered, restored) < 0.01f);
    }

    [Fact]
    public void BackFromPathway_PutsCameraBackAndClearsSelection()
    {
        EnterWorld();
        Transform holder = Find<CameraView>()._cameraHolder.transform;
        Vector3 free = holder.position;
        Tap(MarkerButton(Pathway(PATHWAYS.Transport)._pathway));
        Assert.NotEqual(free, holder.position);
        Tap(Find<UIWorldView>()._backButton);
        Assert.Equal(free, holder.position);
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
        Assert.True(selection._visitedPanels[0].activeSelf);
        Assert.False(selection._visitedPanels[1].activeSelf);
        Tap(Find<TapWorldView>()._buttonWorld);
        Assert.Contains("Coast", Engine.LoadedScenes);
        Assert.Equal(AB_WORLDS.coast_world, Model.CurrentABWorld);
        Assert.Single(Engine.FindAll<CameraView>());
    }
}
