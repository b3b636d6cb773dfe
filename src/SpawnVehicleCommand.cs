/*
 * Runs an endless spawn loop for one road. The constructor takes the road and its settings and
 * builds a list of vehicle types with duplicates removed. Execute retains the command and starts a
 * coroutine. Each pass takes an instance of a random type from its pool, parents it under the
 * roadView object, gives it this road and a random direction, and starts it moving. Vehicles come
 * back through mySplineMover, RoadView and RepoolVehicleCommand.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SWS;
using strange.extensions.command.impl;
using strange.extensions.pool.api;

public class SpawnVehicleCommand : Command
{
    private PathManager _path;
    private int _typesOfVehicle;

    private GameObject _roadView;
    private RoadVehicleData _data;
    private List<Vehicles> _vehiclePoolList = new List<Vehicles>(); 

    public SpawnVehicleCommand(PathManager path, RoadVehicleData data)
    {
        _path = path;
        _data = data;
        _roadView = GameObject.FindGameObjectWithTag("roadView");

        // Duplicates are dropped so each type is equally likely: [Car_Blue, Car_Red, Car_Blue]
        // becomes two types, each picked half the time.
        for(int i = 0; i < _data.vehicles.Count; i++)
        {
            if (!_vehiclePoolList.Contains(_data.vehicles[i]))
            {
                _vehiclePoolList.Add(_data.vehicles[i]);
            }
        }
        // Stored as int so Random.Range picks the int overload, whose upper bound is excluded:
        // 0..Count-1.
        _typesOfVehicle = _vehiclePoolList.Count;
    }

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

    public override void Execute()
    {
        // Retain keeps the command alive after Execute returns, so the coroutine keeps its state.
        Retain();
        routineRunner.StartCoroutine(SpawnTimer());
    }

    IEnumerator SpawnTimer()
    {
        while (true)
        {
            // The first vehicle appears at once and the wait comes after it. The wait is a float
            // drawn between the range's x and y, for example 10 to 50 seconds with the default
            // settings.
            InstantiatePrefab();
            yield return new WaitForSeconds(UnityEngine.Random.Range(_data.spawnRateRange.x, _data.spawnRateRange.y));
        }
    }

    private void InstantiatePrefab()
    {
        int random;
        Vehicles instanceType;
        GameObject vehicle;
        random = UnityEngine.Random.Range(0, _typesOfVehicle);
        instanceType = _vehiclePoolList[random];
        vehicle = null;
        
        if (instanceType == Vehicles.Car_Blue)
        {
            vehicle = _blueCar.GetInstance();
        }
        if (instanceType == Vehicles.Car_Red)
        {
            vehicle = _redCar.GetInstance();
        }
        if (instanceType == Vehicles.Car_Green)
        {
            vehicle = _greenCar.GetInstance();
        }
        if (instanceType == Vehicles.Van_White)
        {
            vehicle = _whiteVan.GetInstance();
        }
        if(instanceType == Vehicles.Van_Blue)
        {
            vehicle = _blueVan.GetInstance();
        }
        
        // The vehicle stays inactive while its path and direction are set, and it is activated
        // just before StartMove.
        if(vehicle.activeSelf)
        {
            vehicle.SetActive(false);
        }

        // mySplineMover sends RepoolVehicle to this parent when the path ends.
        vehicle.transform.parent = _roadView.transform;
        splineMove moveScript = vehicle.GetComponent<splineMove>();
        moveScript.pathContainer = _path;
        moveScript.sizeToAdd = 0.65f;

        //decide whether the car is going forward or backward
        bool direction = UnityEngine.Random.value < 0.5f;
        moveScript.reverse = direction;
      
        vehicle.SetActive(true);
        moveScript.StartMove();
    }
}
