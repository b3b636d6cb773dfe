/*
 * Sets up the StrangeIoC context for the UI and pairs each of eight view types with a mediator.
 * The first context created also registers the model, a routine runner and the UI signals. Signals
 * are bound as singletons, so a Dispatch from one mediator reaches listeners in any other mediator
 * of this context. Only the info signals are marked cross-context, which lets other contexts share
 * them.
 */
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;


public class UIContext : MVCSContext
{
    public UIContext(MonoBehaviour contextView) : base (contextView)
    {
    }

    protected override void mapBindings()
    {
        // Keeps the base MVCSContext bindings before the UI ones are added.
        base.mapBindings();

        // When a view of the left type registers with the context, StrangeIoC creates the mediator
        // on the right, injects it and calls its OnRegister.
        mediationBinder.Bind<UIBackgroundView>().To<UIBackgroundMediator>();
        mediationBinder.Bind<UISplashView>().To<UISplashMediator>();
        mediationBinder.Bind<UILoadingView>().To<UILoadingMediator>();
        mediationBinder.Bind<UIWorldSelectionView>().To<UIWorldSelectionMediator>();
        mediationBinder.Bind<UIHelpView>().To<UIHelpMediator>();
        mediationBinder.Bind<UIWorldView>().To<UIWorldMediator>();
        mediationBinder.Bind<UIInfoView>().To<UIInfoMediator>();
        mediationBinder.Bind<TapWorldView>().To<TapWorldMediator>();


        // Shared bindings are made only for the first context, so a later context created from
        // this class does not bind them again.
        if (Context.firstContext == this)
        {
            injectionBinder.Bind<IRoutineRunner>().To<RoutineRunner>();
            // A single Model instance is handed to every injection point.
            injectionBinder.Bind<IModel>().To<Model>().ToSingleton();

            injectionBinder.Bind<FadeInBlackSignal>().ToSingleton();
            injectionBinder.Bind<FadeOutBlackSignal>().ToSingleton();

            injectionBinder.Bind<OpenUISplashSignal>().ToSingleton();
            injectionBinder.Bind<CloseUISplashSignal>().ToSingleton();

            injectionBinder.Bind<OpenUILoadingSignal>().ToSingleton();
            injectionBinder.Bind<CloseUILoadingSignal>().ToSingleton();

            injectionBinder.Bind<OpenUIDidYouKnowSignal>().ToSingleton();
            injectionBinder.Bind<CloseUIDidYouKnowSignal>().ToSingleton();

            injectionBinder.Bind<OpenUIWorldSelectionSignal>().ToSingleton();
            injectionBinder.Bind<CloseUIWorldSelectionSignal>().ToSingleton();

            injectionBinder.Bind<OpenUIWorldSignal>().ToSingleton();
            injectionBinder.Bind<CloseUIWorldSignal>().ToSingleton();

            // CrossContext exposes these singletons to other contexts, so the info panel can be
            // opened and filled from outside the UI context.
            injectionBinder.Bind<OpenUIInfoSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<CloseUIInfoSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<UpdateUIInfoProjectSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<UpdateUIInfoPathwaySignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<UpdateUIInfoFactSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<OpenUIHelpSignal>().ToSingleton();
            injectionBinder.Bind<CloseUIHelpSignal>().ToSingleton();

            injectionBinder.Bind<TapWorldSignal>().ToSingleton();
            injectionBinder.Bind<TapPathwaySignal>().ToSingleton();
            injectionBinder.Bind<TapPanoramaSignal>().ToSingleton();
            injectionBinder.Bind<BackToWorldSelectionSignal>().ToSingleton();
            injectionBinder.Bind<BackToWorldSignal>().ToSingleton();
            injectionBinder.Bind<BackToPathwaySignal>().ToSingleton();
            injectionBinder.Bind<ResetUIWorldSignal>().ToSingleton();
            injectionBinder.Bind<ExitPathwaySignal>().ToSingleton();
            injectionBinder.Bind<EnterPathwaySignal>().ToSingleton();
            injectionBinder.Bind<ExitPanoramaSignal>().ToSingleton();
            injectionBinder.Bind<EnterPanoramaSignal>().ToSingleton();

            injectionBinder.Bind<AddDebugLineSignal>().ToSingleton();
        }
    }

}
