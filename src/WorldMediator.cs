/*
 * Connects a WorldView to the global panorama signals. On registration it initialises the view and
 * subscribes, on removal it unsubscribes, and each handler forwards to the matching view method.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class WorldMediator : Mediator
{
    [Inject]
    public WorldView View { get; set; }

    [Inject]
    public ExitPanoramaSignal OnExitPanorama { get; set; }
    [Inject]
    public EnterPanoramaSignal OnEnterPanorama { get; set; }
    [Inject]
    public AddDebugLineSignal AddDebugLine { get; set; }

	public override void OnRegister()
    {
        Debug.LogFormat("WorldMediator.OnRegister");
        
        // Init runs before subscribing, so the view has found its children before any handler can
        // call into it.
        View.Init();

        OnExitPanorama.AddListener(OnExitPanoramaHandler);
        OnEnterPanorama.AddListener(OnEnterPanoramaHandler);
	}

	public override void OnRemove()
    {
        Debug.LogFormat("WorldMediator.OnRemove");

        // Removing the same handlers stops the singleton signals, which outlive this mediator,
        // from calling into a removed view.
        OnExitPanorama.RemoveListener(OnExitPanoramaHandler);
        OnEnterPanorama.RemoveListener(OnEnterPanoramaHandler);
    }

    private void OnExitPanoramaHandler()
    {
        Debug.LogFormat("WorldMediator.OnExitPanoramaHandler");

        View.OnExitPanorama();
    }

    private void OnEnterPanoramaHandler()
    {
        Debug.LogFormat("WorldMediator.OnEnterPanoramaHandler");

        View.OnEnterPanorama();

    }
}
