/*
 * Spline mover that asks its parent to repool it when a non-looping path ends.
 */
using UnityEngine;
using SWS;

public class mySplineMover : splineMove
{
	void ReachedEnd()
	{
		switch (loopType) 
		{
			case LoopType.none:
				transform.parent.SendMessage("RepoolVehicle", gameObject, SendMessageOptions.DontRequireReceiver);
				break;
			default:
				break;
		}
	}
}
