/*
 * Empty MonoBehaviour that RoutineRunner adds to host its coroutines.
 */
using UnityEngine;

public class RoutineRunnerBehaviour : MonoBehaviour
{
	
}
