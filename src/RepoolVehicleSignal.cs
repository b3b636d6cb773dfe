/*
 * Signal carrying the vehicle GameObject that RepoolVehicleCommand returns to its pool.
 */
using UnityEngine;
using strange.extensions.signal.impl;

public class RepoolVehicleSignal : Signal<GameObject>
{
    
}
