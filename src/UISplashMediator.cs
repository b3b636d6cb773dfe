/*
 * Links the splash view to its open and close signals. The view is initialised on registration,
 * each signal calls Open or Close, and both listeners are removed when the mediator is removed.
 */
using strange.extensions.mediation.impl;

public class UISplashMediator : Mediator
{
    public UISplashMediator()
    {

    }


    [Inject]
    public UISplashView view { get; set; }

    [Inject]
    public OpenUISplashSignal onOpenUISplash { get; set; }

    [Inject]
    public CloseUISplashSignal onCloseUISplash { get; set; }

    public override void OnRegister()
    {
        view.init();

        onOpenUISplash.AddListener(OnOpenSplashHandler);
        onCloseUISplash.AddListener(OnCloseSplashHandler);
    }


    public override void OnRemove()
    {
        onOpenUISplash.RemoveListener(OnOpenSplashHandler);
        onCloseUISplash.RemoveListener(OnCloseSplashHandler);
    }


    private void OnOpenSplashHandler()
    {
        view.Open();
    }


    private void OnCloseSplashHandler()
    {
        view.Close();
    }
}
