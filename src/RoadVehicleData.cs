/*
 * Per-road spawn settings: the allowed vehicle types and the seconds between spawns.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoadVehicleData : MonoBehaviour
{
    public List<Vehicles> vehicles = new List<Vehicles>();
    public Vector2 spawnRateRange = new Vector2(0, 0);
}
