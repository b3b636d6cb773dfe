/*
 * Connects global camera signals to a CameraView. Each of five signals gets a handler that
 * forwards straight to the matching view method. OnRegister resolves the view's components before
 * subscribing. OnRemove unsubscribes the same five handlers, so the view gets no more calls once
 * the mediator is removed.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class CameraMediator : Mediator
{
    [Inject]
    public CameraView view { get; set; }

    [Inject]
    public ExitPathwaySignal onExitPathway { get; set; }

    [Inject]
    public EnterPathwaySignal onEnterPathway { get; set; }

    [Inject]
    public ExitPanoramaSignal onExitPanorama { get; set; }

    [Inject]
    public EnterPanoramaSignal onEnterPanorama { get; set; }

    [Inject]
    public MoveCameraToTargetSignal onMoveCameraToTarget { get; set; }

    [Inject]
    public EnableCameraSignal onEnableCamera { get; set; }

    [Inject]
    public DisableCameraSignal onDisableCamera { get; set; }

    public override void OnRegister ()
    {
        // This must run before any listener is added, because every handler below relies on the
        // components that init looks up.
        view.init();

        onExitPanorama.AddListener(OnExitPanoramaHandler);
        onEnterPanorama.AddListener(OnEnterPanoramaHandler);
        onMoveCameraToTarget.AddListener(OnMoveCameraToTargetHandler);
        onEnableCamera.AddListener(OnEnableCameraHandler);
        onDisableCamera.AddListener(OnDisableCameraHandler);
    }

    public override void OnRemove ()
    {
        onExitPanorama.RemoveListener(OnExitPanoramaHandler);
        onEnterPanorama.RemoveListener(OnEnterPanoramaHandler);
        onMoveCameraToTarget.RemoveListener(OnMoveCameraToTargetHandler);
        onEnableCamera.RemoveListener(OnEnableCameraHandler);
        onDisableCamera.RemoveListener(OnDisableCameraHandler);
    }

    private void OnEnterPanoramaHandler()
    {
        view.OnEnterPanorama();
    }

    private void OnExitPanoramaHandler()
    {
        view.OnExitPanorama();
    }

    /// <summary>
    /// A null target is passed on unchanged, and CameraView reads null as the request to hand
    /// control back to touch input.
    /// </summary>
    private void OnMoveCameraToTargetHandler(Transform pathwayTarget)
    {
        view.OnMoveCameraToTarget(pathwayTarget);
    }

    private void OnEnableCameraHandler()
    {
        view.OnEnableCamera();
    }

    private void OnDisableCameraHandler()
    {
        view.OnDisableCamera();
    }
}
