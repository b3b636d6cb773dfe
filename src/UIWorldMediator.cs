/*
 * Two-way bridge between the world UI view and the app-wide signals. Incoming signals open or
 * close the view and report entering or leaving a pathway or panorama. The view's own local
 * signals for going back or opening help are re-dispatched as the shared back-to-world,
 * back-to-pathway, back-to-world-selection and open-help signals, so other mediators react without
 * knowing this view. Every listener added in OnRegister is removed in OnRemove.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class UIWorldMediator : Mediator
{
    public UIWorldMediator()
    {

    }


    [Inject]
    public UIWorldView view { get; set; }

    [Inject]
    public OpenUIWorldSignal onOpenUIWorld { get; set; }
    [Inject]
    public CloseUIWorldSignal onCloseUIWorld { get; set; }

    [Inject]
    public ExitPathwaySignal onExitPathway { get; set; }


    [Inject]
    public EnterPathwaySignal onEnterPathway { get; set; }

    [Inject]
    public ExitPanoramaSignal onExitPanorama { get; set; }


    [Inject]
    public EnterPanoramaSignal onEnterPanorama { get; set; }


    [Inject]
    public OpenUIHelpSignal openUIHelp { get; set; }

    [Inject]
    public BackToWorldSignal backToWorld { get; set; }
    [Inject]
    public BackToPathwaySignal backToPathway { get; set; }
    [Inject]
    public BackToWorldSelectionSignal backToWorldSelection { get; set; }




    public override void OnRegister()
    {
        view.init();

        onOpenUIWorld.AddListener(OnOpenUIWorldHandler);
        onCloseUIWorld.AddListener(OnCloseUIWorldHandler);

        // The help mediator also listens to these pathway and panorama signals, so the world view
        // and the help page change state together.
        onExitPathway.AddListener(OnExitPathwayHandler);
        onEnterPathway.AddListener(OnEnterPathwayHandler);

        onExitPanorama.AddListener(OnExitPanoramaHandler);
        onEnterPanorama.AddListener(OnEnterPanoramaHandler);


        // These are the view's own signal fields, not injected ones; the handlers below
        // re-dispatch them as the context's shared singletons.
        view.localBackToWorldSignal.AddListener(BackToWorld);
        view.localBackToPathwaySignal.AddListener(BackToPathway);
        view.localBackToWorldSelectionSignal.AddListener(BackToWorldSelection);

        view.localOpenHelpSignal.AddListener(OpenHelp);
    }


    public override void OnRemove()
    {
        onOpenUIWorld.RemoveListener(OnOpenUIWorldHandler);
        onCloseUIWorld.RemoveListener(OnCloseUIWorldHandler);

        onExitPathway.RemoveListener(OnExitPathwayHandler);
        onEnterPathway.RemoveListener(OnEnterPathwayHandler);

        onExitPanorama.RemoveListener(OnExitPanoramaHandler);
        onEnterPanorama.RemoveListener(OnEnterPanoramaHandler);

        view.localBackToWorldSignal.RemoveListener(BackToWorld);
        view.localBackToPathwaySignal.RemoveListener(BackToPathway);
        view.localBackToWorldSelectionSignal.RemoveListener(BackToWorldSelection);

        view.localOpenHelpSignal.RemoveListener(OpenHelp);
    }


    private void OpenHelp()
    {
        // The help mediator listens to this shared signal and opens its window.
        openUIHelp.Dispatch();
    }


    private void BackToWorld()
    {
        backToWorld.Dispatch();
    }


    private void BackToPathway()
    {
        backToPathway.Dispatch();
    }


    private void BackToWorldSelection()
    {
        backToWorldSelection.Dispatch();
    }


    private void OnOpenUIWorldHandler()
    {
        view.Open();
    }


    private void OnCloseUIWorldHandler()
    {
        view.Close();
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
}
