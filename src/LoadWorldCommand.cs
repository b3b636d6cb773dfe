/*
 * Loads the selected world additively from an asset bundle. The coroutine resets the skybox to the
 * default panorama and shows the loading and world UI. It then asks the asset bundle manager for
 * the scene named after the model's selected world, taken from the bundle named after the model's
 * current bundle world. It waits for that load through the routine runner, then hides loading,
 * opens help and dispatches the fade-out signal.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.command.impl;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadWorldCommand : Command
{
    [Inject]
	public IRoutineRunner routineRunner{ get; set; }

    [Inject]
    public IModel model { get; set; }

    [Inject]
    public FadeOutBlackSignal fadeOutBlack { get; set; }

    [Inject]
    public OpenUIDidYouKnowSignal openUIDidYouKnow { get; set; }

    [Inject]
    public CloseUIDidYouKnowSignal closeUIDidYouKnow { get; set; }

    [Inject]
    public OpenUILoadingSignal openUILoading { get; set; }

    [Inject]
    public CloseUILoadingSignal closeUILoading { get; set; }

    [Inject]
    public OpenUIWorldSignal openUIWorld { get; set; }

    [Inject]
    public OpenUIHelpSignal openUIHelp { get; set; }

    [Inject]
    public AddDebugLineSignal AddDebugLine { get; set; }

    [Inject]
    public StartTimerSignal StartTimer { get; set; }

    [Inject]
    public StopTimerSignal StopTimer { get; set; }

    public LoadWorldCommand()
    {
        Debug.Log(">>> Load World Command");
    }

    public override void Execute()
	{
        routineRunner.StartCoroutine(LoadWorldTileRoutine());
    }

    private IEnumerator LoadWorldTileRoutine()
    {
        Debug.LogFormat ("LoadWorldCommand.LoadWorldTileRoutine");

        RenderSettings.skybox = Resources.Load<Material> ("Panoramas/Default");

        openUILoading.Dispatch();
        openUIWorld.Dispatch();

        string assetBundleScene = model.CurrentABWorld.ToString();
        string sceneName = model.SelectedWorld.ToString();
        bool isAdditive = true;

        AssetBundles.AssetBundleLoadOperation request = AssetBundles.AssetBundleManager.LoadLevelAsync(assetBundleScene, sceneName, isAdditive);
        // A null request ends the coroutine here, so the loading UI stays open and no fade-out is
        // sent.
        if (request == null)
        {
            yield break;
        }
        // The load operation is an IEnumerator, so running it as a nested coroutine and yielding
        // it waits until the level has loaded.
        yield return routineRunner.StartCoroutine(request);

        closeUILoading.Dispatch();

        openUIHelp.Dispatch();

        fadeOutBlack.Dispatch();
    }
}
