using System.Collections;
using UnityEngine;

/// <summary>
/// Runs coroutines for objects that are not MonoBehaviours, such as commands.
/// </summary>
public interface IRoutineRunner
{
    Coroutine StartCoroutine(IEnumerator routine);
}
