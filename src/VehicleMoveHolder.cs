/*
 * Moves a vehicle along z by the band its x falls in and randomly plays turn clips. At x up to
 * -1.8, and from -1.9 to 2.5, it moves toward negative z at 20 per second; from 2.7 up it moves
 * toward positive z; each band sets which turn may play, and the vehicle is destroyed 50 units
 * behind Main.
 */
using System;
using UnityEngine;


[Serializable]
public class VehicleMoveHolder : MonoBehaviour
{
	private int speed;

	public AnimationClip turnRight;

	public AnimationClip turnLeft;

	public bool canTurnRight;

	public bool canTurnLeft;

	public Transform main;

	public VehicleMoveHolder()
	{
		speed = 20;
	}

	public virtual void Start()
	{
		main = GameObject.Find("Main").transform;
	}

	public virtual void Update()
	{
		if (!(transform.position.x > -1.8f))
		{
			float z = transform.position.z - speed * UnityEngine.Time.deltaTime;
			Vector3 position = transform.position;
			position.z = z;
			transform.position = position;
			canTurnRight = false;
			canTurnLeft = true;
		}
		// Between -1.9 and -1.8 this band and the previous one both apply in the same frame.
		if (!(transform.position.x < -1.9f))
		{
			if (!(transform.position.x > 2.5f))
			{
				float z2 = transform.position.z - speed * UnityEngine.Time.deltaTime;
				Vector3 position2 = transform.position;
				position2.z = z2;
				transform.position = position2;
				canTurnRight = true;
				canTurnLeft = false;
			}
		}
		if (!(transform.position.x < 2.7f))
		{
			float z3 = transform.position.z + speed * UnityEngine.Time.deltaTime;
			Vector3 position3 = transform.position;
			position3.z = z3;
			transform.position = position3;
			canTurnRight = false;
			canTurnLeft = false;
		}
		if (!(transform.position.z > main.transform.position.z - 50))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		// Range(0, 100) gives 0 to 99, so each check passes on about 3% of frames; the flags are
		// set again from x next frame.
		if (UnityEngine.Random.Range(0, 100) <= 2 && canTurnRight && !canTurnLeft)
		{
			animation.Play(turnRight.name);
			canTurnRight = false;
			canTurnLeft = true;
		}
		if (UnityEngine.Random.Range(0, 100) <= 2 && canTurnLeft && !canTurnRight)
		{
			animation.Play(turnLeft.name);
			canTurnRight = true;
			canTurnLeft = false;
		}
	}
}
