/*
 * Returns a finished vehicle to the pool for its type. It deactivates the object, clears its path,
 * and picks the pool by matching the object's name against each vehicle key.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.pool.api;

public class RepoolVehicleCommand : Command
{
    [Inject]
    public IRoutineRunner routineRunner { get; set; }

    [Inject(Vehicles.Car_Blue)]
    public IPool<GameObject> _blueCar { get; set; }

    [Inject(Vehicles.Car_Green)]
    public IPool<GameObject> _greenCar { get; set; }

    [Inject(Vehicles.Car_Red)]
    public IPool<GameObject> _redCar { get; set; }

    [Inject(Vehicles.Van_White)]
    public IPool<GameObject> _whiteVan { get; set; }

    [Inject(Vehicles.Van_Blue)]
    public IPool<GameObject> _blueVan { get; set; }

    [Inject]
    public GameObject _vehicleToPool { get; set; }
    
    public RepoolVehicleCommand() { }

    public override void Execute()
    {
        _vehicleToPool.SetActive(false);
        // Clearing pathContainer detaches the spline, so a reused instance moves again only after
        // SpawnVehicleCommand assigns it a new path.
        _vehicleToPool.GetComponent<SWS.splineMove>().pathContainer = null;

        // Clones are named after their resource plus an index, such as Car_Red_4, so each pooled
        // clone matches exactly one of these checks and goes back to that one pool.
        if (_vehicleToPool.name.Contains("Car_Blue"))
        {
            _blueCar.ReturnInstance(_vehicleToPool.gameObject);
        }
        if (_vehicleToPool.name.Contains("Car_Green"))
        {
            _greenCar.ReturnInstance(_vehicleToPool.gameObject);
        }
        if (_vehicleToPool.name.Contains("Car_Red"))
        {
            _redCar.ReturnInstance(_vehicleToPool.gameObject);
        }
        if (_vehicleToPool.name.Contains("Van_White"))
        {
            _whiteVan.ReturnInstance(_vehicleToPool.gameObject);
        }
        if (_vehicleToPool.name.Contains("Van_Blue"))
        {
            _blueVan.ReturnInstance(_vehicleToPool.gameObject);
        }
    }
}
