/*
 * Connects the background view to the two fade signals. On registration it initialises the view,
 * then subscribes, so the view's CanvasGroup is fetched before any fade can run. Each signal
 * starts the matching fade. On removal it unsubscribes, so the shared singleton signals stop
 * calling into this view.
 */
using strange.extensions.mediation.impl;


public class UIBackgroundMediator : Mediator
{


    public UIBackgroundMediator()
    {
        
    }


    [Inject]
    public UIBackgroundView view { get; set; }

    [Inject]
    public FadeInBlackSignal onFadeInBlack { get; set; }

    [Inject]
    public FadeOutBlackSignal onFadeOutBlack { get; set; }




    public override void OnRegister()
    {
        view.init();

        onFadeInBlack.AddListener(OnFadeInBlackHandler);
        onFadeOutBlack.AddListener(OnFadeOutBlackHandler);
    }


    public override void OnRemove()
    {
        onFadeInBlack.RemoveListener(OnFadeInBlackHandler);
        onFadeOutBlack.RemoveListener(OnFadeOutBlackHandler);
    }


    private void OnFadeInBlackHandler()
    {
        view.FadeIn();
    }


    private void OnFadeOutBlackHandler()
    {
        view.FadeOut();
    }
}
