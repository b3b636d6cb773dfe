/*
 * Wires the application's dependencies. When this is the first context created, it registers
 * shared services and singleton signals, all marked cross-context so later contexts can inject
 * them, and maps signals to the commands they run. Launching then dispatches the start-up signal.
 * The base context maps bindings before it calls Launch, so the start-up command mapping already
 * exists when the signal is dispatched.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;
using CommandBinder = strange.extensions.command.impl.CommandBinder;


public class MainContext : MVCSContext {
    public MainContext(MonoBehaviour contextView) : base(contextView) { }

    /// <summary>
    /// Calls the base first so its binders and core bindings exist before anything is added to
    /// them.
    /// </summary>
    protected override void mapBindings() {
        base.mapBindings();
        // Only the first context registers these; any later context skips the block and reuses the
        // cross-context bindings already in place.
        if (firstContext == this) {
            Debug.Log(">>> Main Context - FIRST - ");


            // Services

            injectionBinder.Bind<IRoutineRunner>().To<RoutineRunner>().CrossContext();
            // The model is a singleton, so every injectee shares the same state. The routine
            // runner above has no ToSingleton, so each injection gets its own instance.
            injectionBinder.Bind<IModel>().To<Model>().ToSingleton().CrossContext();


            // Signals

            injectionBinder.Bind<LoadWorldSignal>().ToSingleton().CrossContext();

            // Signals are singletons so that a listener added in one class and a dispatch from
            // another act on the same object. Without ToSingleton, each injectee would get its own
            // signal and its dispatches would reach no listener. Many of these signals have no
            // command below.
            injectionBinder.Bind<ResetUIWorldSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<FadeInBlackSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<FadeOutBlackSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<OpenUISplashSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<CloseUISplashSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OpenUILoadingSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<CloseUILoadingSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AddDebugLineSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<OpenUIDidYouKnowSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<CloseUIDidYouKnowSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OpenUIWorldSelectionSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<CloseUIWorldSelectionSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OpenUIWorldSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<CloseUIWorldSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OpenUIInfoSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<CloseUIInfoSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<UpdateUIInfoProjectSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<UpdateUIInfoPathwaySignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<UpdateUIInfoFactSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OpenUIHelpSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<CloseUIHelpSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<StartTimerSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<StopTimerSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<EnableCameraSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<DisableCameraSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<MoveCameraToTargetSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<TapWorldSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<TapPathwaySignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<TapPanoramaSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<TapFunFactSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<BackToWorldSelectionSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<BackToWorldSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<BackToPathwaySignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ExitPathwaySignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<EnterPathwaySignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ExitPanoramaSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<EnterPanoramaSignal>().ToSingleton().CrossContext();


            // Commands

            commandBinder.Bind<StartUpSignal>().To<StartUpCommand>().Once();

            // Each dispatch of these signals runs its mapped command every time. The start-up
            // mapping above is marked Once, so it is removed after its first run.
            commandBinder.Bind<LoadWorldSignal>().To<LoadWorldCommand>();

            commandBinder.Bind<TapWorldSignal>().To<TapWorldCommand>();

            commandBinder.Bind<BackToWorldSelectionSignal>().To<BackToWorldSelectionCommand>();
            commandBinder.Bind<BackToWorldSignal>().To<BackToWorldCommand>();
            commandBinder.Bind<BackToPathwaySignal>().To<BackToPathwayCommand>();

            commandBinder.Bind<TapPathwaySignal>().To<TapPathwayCommand>();

            commandBinder.Bind<TapPanoramaSignal>().To<TapPanoramaCommand>();

            commandBinder.Bind<TapFunFactSignal>().To<TapFunFactCommand>();
        }
    }


    public override void Launch() {
        base.Launch();
        // The start-up signal is fetched from the injection binder and dispatched to begin the
        // program's flow.
        var concreteInstance = injectionBinder.GetInstance<StartUpSignal>();
        concreteInstance.Dispatch();
    }
}
