/*
 * Builds the dependency bindings of a world scene with StrangeIoC. Each view is paired with its
 * mediator, and signals are bound as singletons so every injection point shares one instance. Two
 * signals run pooled commands, and five named GameObject pools are made for vehicles. The model
 * and the UI, camera and tap signals are bound only by the first context created. postBindings
 * runs after mapBindings and gives each pool the prefab it creates instances from.
 */
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using strange.extensions.pool.api;
using strange.extensions.pool.impl;
using UnityEngine;

public class WorldContext : MVCSContext
{
    #region Constructors
    /// <summary>
    /// The MonoBehaviour passed in becomes the context view, the root whose Views this context
    /// mediates.
    /// </summary>
    public WorldContext(MonoBehaviour contextView) : base(contextView)
    {
    }
    #endregion

    protected override void mapBindings()
    {
        // Keeps the bindings the base context makes before adding these.
        base.mapBindings();

        // Mediator
        mediationBinder.Bind<CameraView>().To<CameraMediator>();
        // Together with the CameraView line above, each binding makes a mediator of that type be
        // created and attached when such a View registers with this context.
        mediationBinder.Bind<WorldView>().To<WorldMediator>();
        mediationBinder.Bind<PathwayView>().To<PathwayMediator>();
        mediationBinder.Bind<DroneView>().To<DroneMediator>();
        mediationBinder.Bind<RoadView>().To<RoadMediator>();

        // Signal
        injectionBinder.Bind<SpawnVehicleSignal>().ToSingleton();
        injectionBinder.Bind<PopulateModelSignal>().ToSingleton();
        injectionBinder.Bind<RepoolVehicleSignal>().ToSingleton();

        // Command
        commandBinder.Bind<SpawnVehicleSignal>().To<SpawnVehicleCommand>().Pooled();
        // Dispatching either signal runs its command, and Pooled reuses command instances between
        // dispatches instead of creating one each time.
        commandBinder.Bind<RepoolVehicleSignal>().To<RepoolVehicleCommand>().Pooled();


        // firstContext is the first context StrangeIoC constructed. Any later WorldContext skips
        // this block and makes none of these bindings itself.
        if (this == firstContext)
        {
            // Service
            injectionBinder.Bind<IRoutineRunner>().To<RoutineRunner>();

            // Model
            injectionBinder.Bind<IModel>().To<Model>().ToSingleton();

            // Signal
            injectionBinder.Bind<LoadWorldSignal>().ToSingleton();
            injectionBinder.Bind<ResetUIWorldSignal>().ToSingleton();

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

			injectionBinder.Bind<OpenUIInfoSignal>().ToSingleton();
			injectionBinder.Bind<CloseUIInfoSignal>().ToSingleton();

            injectionBinder.Bind<OpenUIHelpSignal>().ToSingleton();
			injectionBinder.Bind<CloseUIHelpSignal>().ToSingleton();

            injectionBinder.Bind<EnableCameraSignal>().ToSingleton();
            injectionBinder.Bind<DisableCameraSignal>().ToSingleton();
            injectionBinder.Bind<MoveCameraToTargetSignal>().ToSingleton();

            injectionBinder.Bind<TapWorldSignal>().ToSingleton();
            injectionBinder.Bind<TapPathwaySignal>().ToSingleton();
            injectionBinder.Bind<TapPanoramaSignal>().ToSingleton();
            injectionBinder.Bind<BackToWorldSelectionSignal>().ToSingleton();
            injectionBinder.Bind<BackToWorldSignal>().ToSingleton();
            injectionBinder.Bind<TapFunFactSignal>().ToSingleton();
            injectionBinder.Bind<ExitPathwaySignal>().ToSingleton();
            injectionBinder.Bind<EnterPathwaySignal>().ToSingleton();
            injectionBinder.Bind<ExitPanoramaSignal>().ToSingleton();
            injectionBinder.Bind<EnterPanoramaSignal>().ToSingleton();

        }

        // Pool
        injectionBinder.Bind<IPool<GameObject>>().To<Pool<GameObject>>().ToSingleton().ToName(Vehicles.Car_Blue);
        // Each pool is a separate singleton told apart by a Vehicles name. postBindings must fetch
        // it with the same name, so a new vehicle needs a line here and a matching block there.
        injectionBinder.Bind<IPool<GameObject>>().To<Pool<GameObject>>().ToSingleton().ToName(Vehicles.Car_Green);
        injectionBinder.Bind<IPool<GameObject>>().To<Pool<GameObject>>().ToSingleton().ToName(Vehicles.Car_Red);
        injectionBinder.Bind<IPool<GameObject>>().To<Pool<GameObject>>().ToSingleton().ToName(Vehicles.Van_Blue);
        injectionBinder.Bind<IPool<GameObject>>().To<Pool<GameObject>>().ToSingleton().ToName(Vehicles.Van_White);


    }

    protected override void postBindings()
    {
        // postBindings runs after mapBindings, so each named pool already exists to be configured
        // here.
        var poolCar_Blue = injectionBinder.GetInstance<IPool<GameObject>>(Vehicles.Car_Blue);
        // ResourceInstanceProvider creates instances from the Resources asset with this name,
        // placed on the Default layer. INCREMENT makes an empty pool grow by one instance per
        // request.
        poolCar_Blue.instanceProvider = new ResourceInstanceProvider("Car_Blue", LayerMask.NameToLayer("Default"));
        poolCar_Blue.inflationType = PoolInflationType.INCREMENT;

        var poolCar_Green = injectionBinder.GetInstance<IPool<GameObject>>(Vehicles.Car_Green);
        poolCar_Green.instanceProvider = new ResourceInstanceProvider("Car_Green", LayerMask.NameToLayer("Default"));
        poolCar_Green.inflationType = PoolInflationType.INCREMENT;

        var poolCar_Red = injectionBinder.GetInstance<IPool<GameObject>>(Vehicles.Car_Red);
        poolCar_Red.instanceProvider = new ResourceInstanceProvider("Car_Red", LayerMask.NameToLayer("Default"));
        poolCar_Red.inflationType = PoolInflationType.INCREMENT;

        var poolVan_White = injectionBinder.GetInstance<IPool<GameObject>>(Vehicles.Van_White);
        poolVan_White.instanceProvider = new ResourceInstanceProvider("Van_White", LayerMask.NameToLayer("Default"));
        poolVan_White.inflationType = PoolInflationType.INCREMENT;

        var poolVan_Blue = injectionBinder.GetInstance<IPool<GameObject>>(Vehicles.Van_Blue);
        poolVan_Blue.instanceProvider = new ResourceInstanceProvider("Van_Blue", LayerMask.NameToLayer("Default"));
        poolVan_Blue.inflationType = PoolInflationType.INCREMENT;
    }
}
