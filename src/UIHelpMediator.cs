/*
 * Forwards help signals to the help view. The open and close signals show or hide the window. The
 * pathway and panorama enter and exit signals tell the view which help page to use next. The view
 * is initialised before any listener is added, and every listener added in OnRegister is removed
 * in OnRemove, so the singleton signals keep no handler of a removed mediator.
 */
using strange.extensions.mediation.impl;


public class UIHelpMediator : Mediator
{
    public UIHelpMediator()
    {

    }


    [Inject]
    public UIHelpView view { get; set; }

    [Inject]
    public OpenUIHelpSignal onOpenUIHelp { get; set; }

    [Inject]
    public CloseUIHelpSignal onCloseUIHelp { get; set; }


    [Inject]
    public ExitPathwaySignal onExitPathway { get; set; }


    [Inject]
    public EnterPathwaySignal onEnterPathway { get; set; }

    [Inject]
    public ExitPanoramaSignal onExitPanorama { get; set; }


    [Inject]
    public EnterPanoramaSignal onEnterPanorama { get; set; }


    public override void OnRegister()
    {
        view.init();

        onOpenUIHelp.AddListener(OnOpenHelpHandler);
        onCloseUIHelp.AddListener(OnCloseHelpHandler);

        // These four signals only change the view's help mode; they neither open nor close the
        // window.
        onExitPathway.AddListener(OnExitPathwayHandler);
        onEnterPathway.AddListener(OnEnterPathwayHandler);

        onExitPanorama.AddListener(OnExitPanoramaHandler);
        onEnterPanorama.AddListener(OnEnterPanoramaHandler);
    }


    public override void OnRemove()
    {
        onOpenUIHelp.RemoveListener(OnOpenHelpHandler);
        onCloseUIHelp.RemoveListener(OnCloseHelpHandler);

        onExitPathway.RemoveListener(OnExitPathwayHandler);
        onEnterPathway.RemoveListener(OnEnterPathwayHandler);

        onExitPanorama.RemoveListener(OnExitPanoramaHandler);
        onEnterPanorama.RemoveListener(OnEnterPanoramaHandler);

    }


    private void OnOpenHelpHandler()
    {
        view.Open();
    }

    private void OnCloseHelpHandler()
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
