/*
 * Relays pathway enter and exit signals to a DroneView. It also turns the view's local tap signal
 * into the global TapPathwaySignal, keeping the drone's pathway ID and target transform.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class DroneMediator : Mediator
{
    [Inject]
    public DroneView view { get; set; }

    [Inject]
    public ExitPathwaySignal onExitPathway { get; set; }

    [Inject]
    public EnterPathwaySignal onEnterPathway { get; set; }

    [Inject]
    public TapPathwaySignal tapPathway { get; set; }

    public override void OnRegister ()
    {
        // Init resolves the view's components and hooks up its button, and the pathway handlers
        // depend on both.
        view.Init();

        onExitPathway.AddListener(OnExitPathwayHandler);
        onEnterPathway.AddListener(OnEnterPathwayHandler);
        view.localTapDroneSignal.AddListener(TapDrone);
    }

    public override void OnRemove ()
    {
        onExitPathway.RemoveListener(OnExitPathwayHandler);
        onEnterPathway.RemoveListener(OnEnterPathwayHandler);
        view.localTapDroneSignal.RemoveListener(TapDrone);
    }

    private void OnExitPathwayHandler()
    {
        view.OnExitPathway();
    }

    private void OnEnterPathwayHandler()
    {
        view.OnEnterPathway();
    }

    private void TapDrone(PATHWAYS pathwayID, Transform pathwayTarget)
    {
        tapPathway.Dispatch(pathwayID, pathwayTarget);
    }
}
