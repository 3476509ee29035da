/*
 * Road block that may spawn a pickup above itself and destroys itself once 50 units behind Main.
 * On trigger, a player who is not jumping is sent Fall and the MainShadow object is destroyed,
 * while a vehicle detector entering a block tagged RoadBlock tells that vehicle to change lanes.
 */
using System;
using UnityEngine;


[Serializable]
public class RoadBlockCollision : MonoBehaviour
{
	public GameObject times;

	public GameObject magnet;

	public Transform main;

	public RoadBlockCollision()
	{
	}

	public virtual void Start()
	{
		main = GameObject.Find("Main").transform;
		// Range(0, 10) gives 0 to 9, so six of ten values pass: a 60% chance of any pickup.
		if (UnityEngine.Random.Range(0, 10) <= 5)
		{
			// Three of ten inner values choose the magnet, 18% overall; the rest give times, 42%.
			if (UnityEngine.Random.Range(0, 10) <= 2)
			{
				GameObject obj2 = (GameObject) UnityEngine.Object.Instantiate(magnet);
				// The pickup sits 2 units above the block at the same x and z.
				float y = transform.position.y + 2;
				Vector3 position21 = obj2.transform.position;
				position21.y = y;
				obj2.transform.position = position21;
				float x = transform.position.x;
				Vector3 position22 = obj2.transform.position;
				position22.x = x;
				obj2.transform.position = position22;
				float z = transform.position.z;
				Vector3 position23 = obj2.transform.position;
				position23.z = z;
				obj2.transform.position = position23;
			}
			else
			{
				GameObject obj = (GameObject) UnityEngine.Object.Instantiate(times);
				float y2 = transform.position.y + 2;
				Vector3 position24 = obj.transform.position;
				position24.y = y2;
				obj.transform.position = position24;
				float x2 = transform.position.x;
				Vector3 position25 = obj.transform.position;
				position25.x = x2;
				obj.transform.position = position25;
				float z2 = transform.position.z;
				Vector3 position26 = obj.transform.position;
				position26.z = z2;
				obj.transform.position = position26;
			}
		}
	}

	public virtual void Update()
	{
		if (!(transform.position.z > main.transform.position.z - 50))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" && !Boy.isJumping)
		{
			GameObject.Find("Boy").SendMessage("Fall", SendMessageOptions.DontRequireReceiver);
			UnityEngine.Object.Destroy(GameObject.Find("MainShadow"));
		}
		if (other.tag == "VehicleDetector" && tag == "RoadBlock")
		{
			// DontRequireReceiver means no error if the parent lacks Lane; VehicleMovements.Lane
			// toggles the lane.
			other.transform.parent.SendMessage("Lane", SendMessageOptions.DontRequireReceiver);
		}
	}
}
