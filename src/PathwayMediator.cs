/*
 * Relays signals in both directions between a PathwayView and the rest of the app. Four global
 * signals (pathway and panorama enter and exit) are forwarded to view methods. Three local view
 * signals are dispatched again as the global TapPathwaySignal, TapFunFactSignal and
 * TapPanoramaSignal, with their arguments unchanged. OnRemove detaches exactly the seven listeners
 * that OnRegister adds.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class PathwayMediator : Mediator
{
    [Inject]
    public PathwayView view { get; set; }

    [Inject]
    public ExitPathwaySignal onExitPathway { get; set; }

    [Inject]
    public EnterPathwaySignal onEnterPathway { get; set; }

    [Inject]
    public ExitPanoramaSignal onExitPanorama { get; set; }

    [Inject]
    public EnterPanoramaSignal onEnterPanorama { get; set; }

    [Inject]
    public TapPathwaySignal tapPathway { get; set; }

    [Inject]
    public TapFunFactSignal tapFunFact { get; set; }

    [Inject]
    public TapPanoramaSignal tapPanorama { get; set; }

    public override void OnRegister ()
    {
        // This is called before any subscription, so the view is set up before a global signal can
        // reach it.
        view.Init();

        onExitPathway.AddListener(OnExitPathwayHandler);
        onEnterPathway.AddListener(OnEnterPathwayHandler);
        onExitPanorama.AddListener(OnExitPanoramaHandler);
        onEnterPanorama.AddListener(OnEnterPanoramaHandler);
        view.localTapPathwaySignal.AddListener(TapPathway);
        view.localTapFunFactSignal.AddListener(TapFunFact);
        view.localTapPanoramaSignal.AddListener(TapPanorama);
    }

    public override void OnRemove ()
    {
        onExitPathway.RemoveListener(OnExitPathwayHandler);
        onEnterPathway.RemoveListener(OnEnterPathwayHandler);
        onExitPanorama.RemoveListener(OnExitPanoramaHandler);
        onEnterPanorama.RemoveListener(OnEnterPanoramaHandler);
        view.localTapPathwaySignal.RemoveListener(TapPathway);
        view.localTapFunFactSignal.RemoveListener(TapFunFact);
        view.localTapPanoramaSignal.RemoveListener(TapPanorama);
    }

    private void OnExitPathwayHandler()
    {
        view.OnExitPathway();
    }

    private void OnEnterPathwayHandler()
    {
        view.OnEnterPathway();
    }

    private void OnExitPanoramaHandler()
    {
        view.OnExitPanorama();
    }

    private void OnEnterPanoramaHandler()
    {
        view.OnEnterPanorama();
    }

    /// <summary>
    /// The pathway ID and its target transform go out together as one TapPathwaySignal, the same
    /// signal type that DroneMediator dispatches for drone taps.
    /// </summary>
    private void TapPathway(PATHWAYS pathwayID, Transform pathwayTarget)
    {
        tapPathway.Dispatch(pathwayID, pathwayTarget);
    }

    /// <summary>
    /// The fact index is forwarded as given, and no range check happens here.
    /// </summary>
    private void TapFunFact(int factIndex)
    {
        tapFunFact.Dispatch(factIndex);
    }

    private void TapPanorama()
    {
        tapPanorama.Dispatch();
    }
}
