/*
 * Lets objects that are not MonoBehaviours, such as commands, run coroutines: after injection it
 * adds a RoutineRunnerBehaviour to the context view and starts every routine on it.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.context.api;
using strange.extensions.pool.api;

public class RoutineRunner : IRoutineRunner
{
	[Inject(ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView{ get; set; }

	private RoutineRunnerBehaviour mb;
	
	[PostConstruct]
	public void PostConstruct()
	{
		mb = contextView.AddComponent<RoutineRunnerBehaviour>();
	}

	public Coroutine StartCoroutine(IEnumerator routine)
	{
		return mb.StartCoroutine (routine);
	}

}
