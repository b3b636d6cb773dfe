/*
 * Scene entry point that creates the vehicle spawner context on Start.
 */
using UnityEngine;
using strange.extensions.context.impl;

public class VehicleSpawnerRoot : ContextView
{
	void Start()
	{
		context = new VehicleSpawnerContext(this);
	}
}
