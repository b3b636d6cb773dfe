/*
 * Tears down the current world and returns to world selection behind a black fade and the loading
 * UI. The coroutine fades to black, shows loading, unloads the scene named after the selected
 * world, releases unused assets and forces a collection. It then marks no world selected, restores
 * the world-selection UI, hides loading and fades out.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.command.impl;
using UnityEngine.SceneManagement;

public class BackToWorldSelectionCommand : Command
{
    [Inject]
	public IRoutineRunner routineRunner{ get; set; }

    [Inject]
    public IModel model { get; set; }

    [Inject]
    public FadeInBlackSignal fadeInBlack { get; set; }

    [Inject]
    public FadeOutBlackSignal fadeOutBlack { get; set; }

    [Inject]
    public OpenUILoadingSignal openUILoading { get; set; }

    [Inject]
    public CloseUILoadingSignal closeUILoading { get; set; }

    [Inject]
    public ResetUIWorldSignal resetUIWorld { get; set; }

    [Inject]
    public CloseUIWorldSignal closeUIWorld { get; set; }

    [Inject]
    public OpenUIWorldSelectionSignal openUIWorldSelection { get; set; }

    public override void Execute()
	{
        routineRunner.StartCoroutine(BackToWorldSelectionRoutine());
    }

    private IEnumerator BackToWorldSelectionRoutine()
    {
        fadeInBlack.Dispatch();

        yield return new WaitForSeconds(1.0f);

        openUILoading.Dispatch();

        // The scene name is the WORLDS member's name, so each member must match a scene name;
        // yielding waits until the unload finishes.
        yield return SceneManager.UnloadSceneAsync(model.SelectedWorld.ToString());

        // Runs after the unload, so assets that only the unloaded scene used can be released.
        yield return Resources.UnloadUnusedAssets();

        System.GC.Collect();

        model.SelectedWorld = WORLDS.NumberOfItems;

        openUIWorldSelection.Dispatch();
        resetUIWorld.Dispatch();
        closeUIWorld.Dispatch();
        closeUILoading.Dispatch();

        yield return new WaitForSeconds(0.2f);



        fadeOutBlack.Dispatch();

    }
}
