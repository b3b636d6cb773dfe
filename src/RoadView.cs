/*
 * Collects the road paths under this object, requests one spawner per road, and turns vehicle
 * repool requests into a signal. RoadMediator subscribes before CreateSpawners runs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using strange.extensions.mediation.impl;
using SWS;
using strange.extensions.signal.impl;

public class RoadView : View
{
    [HideInInspector]
    public List<PathManager> _roads;

    internal Signal<List<PathManager>> localPathManagerSignal = new Signal<List<PathManager>>();
    internal Signal<PathManager, RoadVehicleData> localRoadSignal = new Signal<PathManager, RoadVehicleData>();
    internal Signal<GameObject> localRepoolSignal = new Signal<GameObject>();

    internal void init()
    {
        // The list includes a PathManager on this object itself as well as any on its children.
        _roads = gameObject.GetComponentsInChildren<PathManager>().ToList();
    }

    public void CreateSpawners()
    {
        for (int i = 0; i < _roads.Count(); i++)
        {
            RoadVehicleData data;
            // A road without its own RoadVehicleData falls back to a blue car, a red car and a
            // white van, with 10 to 50 seconds between spawns.
            if (_roads[i].GetComponent<RoadVehicleData>() != null)
            {
                data = _roads[i].GetComponent<RoadVehicleData>();
            }
            else
            {
                data = new RoadVehicleData();
                data.vehicles = new List<Vehicles>() { Vehicles.Car_Blue, Vehicles.Car_Red, Vehicles.Van_White };
                data.spawnRateRange = new Vector2(10, 50);
            }
            CreateSpawnerInstancies(_roads[i], data);
        }
    }

    /// <summary>
    /// mySplineMover reaches this method through SendMessage, because SpawnVehicleCommand parents
    /// each vehicle under the roadView-tagged object.
    /// </summary>
    public void RepoolVehicle(GameObject vehicle)
    {
        localRepoolSignal.Dispatch(vehicle);
    }

    private void BroadcastRoads(List<PathManager> roads)
    {
        localPathManagerSignal.Dispatch(roads);
    }

    private void CreateSpawnerInstancies(PathManager road, RoadVehicleData data)
    {
        localRoadSignal.Dispatch(road, data);
    }
}
