/*
 * Handles a pathway tap. It stores the pathway in the model, then starts a coroutine through the
 * injected routine runner. The coroutine fades to black, waits one second, enters the pathway and,
 * for Drone, disables the camera; for any other pathway it moves the camera to the tapped
 * Transform. It then fills and opens the info panel, waits 0.2 seconds and fades back in.
 */
using strange.extensions.command.impl;
using System.Collections;
using UnityEngine;

public class TapPathwayCommand : Command
{

    #region Injections

    [Inject]
    public IRoutineRunner routineRunner { get; set; }

    [Inject]
    public IModel model { get; set; }

    [Inject]
    public FadeInBlackSignal fadeInBlack { get; set; }

    [Inject]
    public FadeOutBlackSignal fadeOutBlack { get; set; }
    
    [Inject]
    public EnterPathwaySignal enterPathway { get; set; }

    [Inject]
    public MoveCameraToTargetSignal moveCameraToTarget { get; set; }

    [Inject]
    public OpenUIInfoSignal openUIInfo { get; set; }

    [Inject]
    public UpdateUIInfoPathwaySignal updateUIInfoPathway { get; set; }

    [Inject]
    public DisableCameraSignal disableCamera { get; set; }

    #endregion

    private PATHWAYS localPathway;
    private Transform localTarget;

    public TapPathwayCommand(PATHWAYS pathway, Transform target) 
    {
        localPathway = pathway;
        localTarget = target;
    }

    public override void Execute()
    {
        // Must come before the coroutine, because the info panel data is read from the selected
        // pathway.
        model.SelectedPathway = localPathway;

        // Execute returns right after this call, and the routine runner drives the timed sequence
        // because a Command has no coroutine support of its own.
        routineRunner.StartCoroutine(TapPathwayRoutine());
    }

    private IEnumerator TapPathwayRoutine()
    {
        // Fade To Black
        fadeInBlack.Dispatch();

        yield return new WaitForSeconds(1f); // TEMP yield not to jump in to Scene before Fade-In

      // Move Camera & Disable Orbit Controller
      enterPathway.Dispatch();
      // For Drone the camera is switched off and not moved; every other pathway moves the camera
      // to the Transform passed with the tap.
      if(localPathway == PATHWAYS.Drone)
        disableCamera.Dispatch();
      else
        moveCameraToTarget.Dispatch(localTarget);

        // Prepare & Open UI-SideMenu
        updateUIInfoPathway.Dispatch(model.GetSelectedPathwayData());
        // The panel is opened only after it has been filled with the selected pathway's data.
        openUIInfo.Dispatch();

        yield return new WaitForSeconds(0.2f); // TEMP yield until load complete

        // Fade-out black background
        fadeOutBlack.Dispatch();
    }
}
