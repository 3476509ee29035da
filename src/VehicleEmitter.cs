/*
 * Spawns a random vehicle at this position while GameController.canEmitt holds; Start waits,
 * Emitter spawns, then restarts Start.
 */
using System;
using System.Collections;
using UnityEngine;


[Serializable]
public class VehicleEmitter : MonoBehaviour
{
	public GameObject[] vehicles;

	public int intervalMin;

	public int intervalMax;

	public VehicleEmitter()
	{
		intervalMin = 2;
		intervalMax = 4;
	}

	public virtual IEnumerator Start()
	{
		// Integer Range excludes the maximum, so defaults 2 and 4 wait 2 or 3 seconds.
		yield return new WaitForSeconds(UnityEngine.Random.Range(intervalMin, intervalMax));
		Emitter();
	}

	public virtual void Emitter()
	{
		if (GameController.canEmitt)
		{
			// Index is 0 to 3, so vehicles needs four entries.
			GameObject obj = (GameObject) UnityEngine.Object.Instantiate(vehicles[UnityEngine.Random.Range(0, 4)]);
			obj.transform.position = transform.position;
		}
		StartCoroutine_Auto(Start());
	}
}
