/*
 * Keeps this object 250 units ahead of Main along z and every half second snaps it to one of two x
 * positions. Start finds Main and launches Restart, which sets x, waits 0.5 s, then calls Start
 * again, so the pick repeats.
 */
using System;
using System.Collections;
using UnityEngine;


[Serializable]
public class EmitterHolder : MonoBehaviour
{
	private int speed;

	public Transform main;

	public EmitterHolder()
	{
		speed = 50;
	}

	public virtual void Start()
	{
		main = GameObject.Find("Main").transform;
		StartCoroutine_Auto(Restart());
	}

	public virtual void Update()
	{
		float z = main.transform.position.z + 250;
		Vector3 position = transform.position;
		position.z = z;
		transform.position = position;
	}

	public virtual IEnumerator Restart()
	{
		// Integer Range excludes its upper bound, so this yields only 1 or 2.
		int xRange = UnityEngine.Random.Range(1, 3);
		if (xRange == 1)
		{
			Vector3 position = transform.position;
			position.x = -2.05f;
			transform.position = position;
			Quaternion rotation = transform.rotation;
			rotation.y = 0;
			transform.rotation = rotation;
		}
		if (xRange == 2)
		{
			Vector3 position2 = transform.position;
			position2.x = 1.27f;
			transform.position = position2;
			Quaternion rotation2 = transform.rotation;
			rotation2.y = 0;
			transform.rotation = rotation2;
		}
		yield return new WaitForSeconds(0.5f);
		Start();
	}
}
