/*
 * Signal carrying a road and its settings; it triggers SpawnVehicleCommand.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using SWS;

public class SpawnVehicleSignal : Signal<PathManager, RoadVehicleData>
{

}
