/*
 * Spawns random car prefabs at the first waypoint of a path, once on Start and then again and
 * again after random delays. Each car stays inactive while its splineMove is pointed at the path
 * and given a random direction, and only then is it activated.
 */
using SWS;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class RoadCarSpawner : MonoBehaviour
{
    [SerializeField] private PathManager _thisPath;
    [SerializeField] private List<GameObject> _spawnObjects;
    [SerializeField] private Vector2 spawnTimeRange;

    private int numberOfPrefabs;

    private void Start()
    {
        // The count is cached once, so the random index range ignores later changes to the list.
        // With an empty list the first spawn throws.
        this.numberOfPrefabs = this._spawnObjects.Count;
        this.InstantiatePrefab();
        this.StartCoroutine(this.SpawnCars());
    }

    private IEnumerator SpawnCars()
    {
      // Runs for the object's lifetime as long as the list has an entry. Each pass waits a random
      // float time between spawnTimeRange.x and .y, both inclusive, for example 2 to 5 seconds.
      while(this._spawnObjects.Count >= 1)
      {
        yield return new WaitForSeconds(UnityEngine.Random.Range(this.spawnTimeRange.x, this.spawnTimeRange.y));
				this.InstantiatePrefab();
			}
		}

    private void InstantiatePrefab()
    {
      // Int Range excludes its upper bound, so the index stays below the count; for example, 3
      // prefabs give 0, 1 or 2.
      int prefabIndex = UnityEngine.Random.Range(0, this.numberOfPrefabs);
      GameObject prefab = this._spawnObjects[prefabIndex].gameObject;
      GameObject car = Instantiate(prefab, this._thisPath.GetWaypoint(0).position, this._thisPath.GetWaypoint(0).rotation);

      // The car stays inactive until the path and direction settings below are in place.
      car.SetActive(false);
      splineMove carMove = car.GetComponent<splineMove>();
      carMove.pathContainer = this._thisPath;
    
      carMove.sizeToAdd = 0.65f;
			// Random.value lies in 0 to 1, so about half the cars run the path in reverse.
			carMove.reverse = UnityEngine.Random.value < 0.5;
      car.SetActive(true);
		}

    private void FadeInObject(GameObject obj)
    {

    }

    private void FadeOutDestroy(GameObject obj)
    {

    }
}
