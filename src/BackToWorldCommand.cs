/*
 * Returns from a pathway to the world view behind a black fade. After fading to black and waiting
 * one second, it checks the model's selected pathway, where NumberOfItems stands for no pathway.
 * It restores the camera and exits only when a pathway is selected: the drone pathway re-enables
 * the camera, and any other one sends the camera-move signal with a null target. The fade-out
 * signal follows 0.2 seconds later.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.command.impl;
using UnityEngine.SceneManagement;

public class BackToWorldCommand : Command
{
    const string DEFAULT_PANORAMA = "Panoramas/Default";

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
    public ExitPathwaySignal exitPathway { get; set; }

    [Inject]
    public ExitPanoramaSignal exitPanorama { get; set; }

    [Inject]
    public MoveCameraToTargetSignal moveCameraToTarget { get; set; }

    [Inject]
    public EnableCameraSignal enableCamera { get; set; }

    Material localPanoMaterial;
    string localScene;

    public override void Execute()
	{
        routineRunner.StartCoroutine(BackToProjectsRoutine());
    }

    private IEnumerator BackToProjectsRoutine()
    {
        fadeInBlack.Dispatch();

        yield return new WaitForSeconds(1.0f);
		
        if (model.SelectedPathway != PATHWAYS.NumberOfItems)
        {
            if (model.SelectedPathway == PATHWAYS.Drone)
            {
                enableCamera.Dispatch();
            }
            else
            {
                moveCameraToTarget.Dispatch(null);
            }
            
            // Cleared before exitPathway is dispatched, so its listeners already see no selected
            // pathway, and running this command again skips the whole block.
            model.SelectedPathway = PATHWAYS.NumberOfItems;

            exitPathway.Dispatch();
        }

        yield return new WaitForSeconds(0.2f);



        fadeOutBlack.Dispatch();

    }
}
