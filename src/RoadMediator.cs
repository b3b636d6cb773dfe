/*
 * Forwards RoadView's local spawn and repool signals to the global SpawnVehicleSignal and
 * RepoolVehicleSignal, which the context binds to commands.
 */
using strange.extensions.mediation.impl;
using SWS;
using System.Collections.Generic;
using UnityEngine;

public class RoadMediator : Mediator
{
    [Inject]
    public RoadView view { get; set; }

    [Inject]
    public PopulateModelSignal populateSignal { get; set; }

    [Inject]
    public SpawnVehicleSignal spawnSignal { get; set; }

    [Inject]
    public RepoolVehicleSignal repoolSignal { get; set; }

    public RoadMediator () {}

	public override void OnRegister ()
	{
		base.OnRegister ();
        // init fills the road list, and both listeners are attached before CreateSpawners runs,
        // because its dispatches would otherwise reach no handler and nothing would spawn.
        view.init();
        view.localRoadSignal.AddListener(SpawnSignalHandler);
        view.localRepoolSignal.AddListener(RepoolSignalHandler);
        view.CreateSpawners();
	}

    public override void OnRemove()
    {
        base.OnRemove();
    }

    private void PopulateSignalHandler(List<PathManager> roads)
    {
        populateSignal.Dispatch(roads);
    }

    private void SpawnSignalHandler(PathManager road, RoadVehicleData data)
    {
        spawnSignal.Dispatch(road, data);
    }

    private void RepoolSignalHandler(GameObject obj)
    {
        repoolSignal.Dispatch(obj);
    }
}
