/*
 * Drives a vehicle forward along its own z at 58 units per second, eases it sideways toward the x
 * of Lane01 or Lane02 for its current lane, and destroys it 50 units behind Main; Lane, sent by
 * detectors and blocks, toggles the lane and plays a turn clip.
 */
using System;
using UnityEngine;


[Serializable]
public class VehicleMovements : MonoBehaviour
{
	public int opponentSpeed;

	private int turnSpeed;

	public int lane;

	public AnimationClip turnRight;

	public AnimationClip turnLeft;

	public Transform lane01;

	public Transform lane02;

	public Transform main;

	public VehicleMovements()
	{
		opponentSpeed = 58;
		turnSpeed = 4;
		lane = 2;
	}

	public virtual void Start()
	{
		// x up to -1.8 gives lane 1 and x from 1 gives lane 2; anything between keeps the default
		// 2.
		if (!(transform.position.x > -1.8f))
		{
			lane = 1;
		}
		if (!(transform.position.x < 1f))
		{
			lane = 2;
		}
		main = GameObject.Find("Main").transform;
		lane01 = GameObject.Find("Lane01").transform;
		lane02 = GameObject.Find("Lane02").transform;
	}

	public virtual void Update()
	{
		transform.Translate(0, 0, opponentSpeed * UnityEngine.Time.deltaTime);
		if (lane == 2)
		{
			// Slides right at 4 units per second until past Lane02's x, for example 0.08 per frame
			// at deltaTime 0.02.
			if (!(transform.position.x > lane02.transform.position.x))
			{
				float x = transform.position.x + turnSpeed * UnityEngine.Time.deltaTime;
				Vector3 position = transform.position;
				position.x = x;
				transform.position = position;
			}
		}
		if (lane == 1)
		{
			if (!(transform.position.x < lane01.transform.position.x))
			{
				float x2 = transform.position.x - turnSpeed * UnityEngine.Time.deltaTime;
				Vector3 position2 = transform.position;
				position2.x = x2;
				transform.position = position2;
			}
		}
		if (!(transform.position.z > main.transform.position.z - 50))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Lane()
	{
		if (lane == 1)
		{
			lane = 2;
			animation.Play(turnLeft.name);
		}
		else if (lane == 2)
		{
			lane = 1;
			animation.Play(turnRight.name);
		}
	}
}
