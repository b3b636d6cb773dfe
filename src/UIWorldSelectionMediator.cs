/*
 * Connects the world selection screen to the rest of the UI. Open and close signals show or hide
 * the view. A world tapped in the view is passed on unchanged as the shared TapWorldSignal with
 * its WORLDS value. The view's local signal is subscribed after init, and both kinds of listener
 * are removed in OnRemove.
 */
using strange.extensions.mediation.impl;

public class UIWorldSelectionMediator : Mediator
{
    public UIWorldSelectionMediator()
    {

    }


    [Inject]
    public UIWorldSelectionView view { get; set; }

    [Inject]
    public OpenUIWorldSelectionSignal openUIWorldSelection { get; set; }
    [Inject]
    public CloseUIWorldSelectionSignal closeUIWorldSelection { get; set; }

    [Inject]
    public TapWorldSignal tapWorld { get; set; }



    public override void OnRegister()
    {
        view.init();

        view.localTapWorldSignal.AddListener(TapWorld);
        openUIWorldSelection.AddListener(OnOpenWorldSelectionHandler);
        closeUIWorldSelection.AddListener(OnCloseWorldSelectionHandler);
    }



    public override void OnRemove()
    {
        view.localTapWorldSignal.RemoveListener(TapWorld);
        openUIWorldSelection.RemoveListener(OnOpenWorldSelectionHandler);
        closeUIWorldSelection.RemoveListener(OnCloseWorldSelectionHandler);
    }



    private void TapWorld(WORLDS world)
    {
        tapWorld.Dispatch(world);
    }


    private void OnOpenWorldSelectionHandler()
    {
        view.Open();
    }


    private void OnCloseWorldSelectionHandler()
    {
        view.Close();
    }
}
