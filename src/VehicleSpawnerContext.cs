/*
 * Sets up dependency injection for the vehicle spawner. mapBindings attaches RoadMediator to
 * RoadView, makes the three road signals singletons and binds two of them to pooled commands. It
 * also registers five named singleton GameObject pools, keyed by vehicle type. postBindings then
 * fetches each named pool and gives it a provider that clones the Resources prefab of the same
 * name. This means the names used here, in the RoadView defaults and in RepoolVehicleCommand's
 * name checks must all agree.
 */
using UnityEngine;
using strange.extensions.context.impl;
using strange.extensions.pool.api;
using strange.extensions.pool.impl;

public class VehicleSpawnerContext : MVCSContext
{
	public VehicleSpawnerContext(MonoBehaviour contextView) : base(contextView)
	{
	}

	protected override void mapBindings ()
	{
		base.mapBindings ();

		mediationBinder.Bind<RoadView>().To<RoadMediator>();

		injectionBinder.Bind<SpawnVehicleSignal> ().ToSingleton ();
        injectionBinder.Bind<PopulateModelSignal>().ToSingleton();
        injectionBinder.Bind<RepoolVehicleSignal>().ToSingleton();

        // IRoutineRunner is bound here only when this is the app's first context.
        if (Context.firstContext == this)
		{
			injectionBinder.Bind<IRoutineRunner>().To<RoutineRunner>();
		}
		
		// Pooled commands are reused between dispatches, but each spawn dispatch starts a command
		// that retains itself, so one command stays in use per road.
		commandBinder.Bind<SpawnVehicleSignal> ().To<SpawnVehicleCommand>().Pooled();
        commandBinder.Bind<RepoolVehicleSignal>().To<RepoolVehicleCommand>().Pooled();

        injectionBinder.Bind<IPool<GameObject>>().To<Pool<GameObject>>().ToSingleton().ToName(Vehicles.Car_Blue);
        injectionBinder.Bind<IPool<GameObject>>().To<Pool<GameObject>>().ToSingleton().ToName(Vehicles.Car_Green);
        injectionBinder.Bind<IPool<GameObject>>().To<Pool<GameObject>>().ToSingleton().ToName(Vehicles.Car_Red);
        injectionBinder.Bind<IPool<GameObject>>().To<Pool<GameObject>>().ToSingleton().ToName(Vehicles.Van_White);
        injectionBinder.Bind<IPool<GameObject>>().To<Pool<GameObject>>().ToSingleton().ToName(Vehicles.Van_Blue);
    }

	protected override void postBindings()
	{
        // These lookups only work after mapBindings has run, which is why the pool setup sits in
        // postBindings.
        IPool<GameObject> carBluePool = injectionBinder.GetInstance<IPool<GameObject>>(Vehicles.Car_Blue);
        carBluePool.instanceProvider = new ResourceInstanceProvider("Car_Blue", LayerMask.NameToLayer("Default"));
        // INCREMENT grows the pool by one instance whenever it runs out, so instances are created
        // on demand.
        carBluePool.inflationType = PoolInflationType.INCREMENT;

        IPool<GameObject> carGreenPool = injectionBinder.GetInstance<IPool<GameObject>>(Vehicles.Car_Green);
        carGreenPool.instanceProvider = new ResourceInstanceProvider("Car_Green", LayerMask.NameToLayer("Default"));
        carGreenPool.inflationType = PoolInflationType.INCREMENT;

        IPool<GameObject> carRedPool = injectionBinder.GetInstance<IPool<GameObject>>(Vehicles.Car_Red);
        carRedPool.instanceProvider = new ResourceInstanceProvider("Car_Red", LayerMask.NameToLayer("Default"));
        carRedPool.inflationType = PoolInflationType.INCREMENT;

        IPool<GameObject> vanWhitePool = injectionBinder.GetInstance<IPool<GameObject>>(Vehicles.Van_White);
        vanWhitePool.instanceProvider = new ResourceInstanceProvider("Van_White", LayerMask.NameToLayer("Default"));
        vanWhitePool.inflationType = PoolInflationType.INCREMENT;

        IPool<GameObject> vanBluePool = injectionBinder.GetInstance<IPool<GameObject>>(Vehicles.Van_Blue);
        vanBluePool.instanceProvider = new ResourceInstanceProvider("Van_Blue", LayerMask.NameToLayer("Default"));
        vanBluePool.inflationType = PoolInflationType.INCREMENT;
    }
}
