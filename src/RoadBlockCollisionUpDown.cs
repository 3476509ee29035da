/*
 * Barrier with a 40% chance of a times pickup half a unit above it; the player falls only when
 * neither jumping nor crouching, so either move clears it.
 */
using System;
using UnityEngine;


[Serializable]
public class RoadBlockCollisionUpDown : MonoBehaviour
{
	public GameObject times;

	public Transform main;

	public RoadBlockCollisionUpDown()
	{
	}

	public virtual void Start()
	{
		main = GameObject.Find("Main").transform;
		if (UnityEngine.Random.Range(0, 10) <= 3)
		{
			GameObject obj = (GameObject) UnityEngine.Object.Instantiate(times);
			float y = transform.position.y + 0.5f;
			Vector3 position6 = obj.transform.position;
			position6.y = y;
			obj.transform.position = position6;
			float x = transform.position.x;
			Vector3 position7 = obj.transform.position;
			position7.x = x;
			obj.transform.position = position7;
			float z = transform.position.z;
			Vector3 position8 = obj.transform.position;
			position8.z = z;
			obj.transform.position = position8;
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
		// Both flags must be false for Fall to be sent; MainShadow is destroyed along with it.
		if (other.tag == "Player" && !Boy.isJumping && !Boy.isCrouch)
		{
			GameObject.Find("Boy").SendMessage("Fall", SendMessageOptions.DontRequireReceiver);
			UnityEngine.Object.Destroy(GameObject.Find("MainShadow"));
		}
		if (other.tag == "VehicleDetector" && tag == "RoadBlock")
		{
			// This object's own tag must also be RoadBlock, or vehicles are not redirected.
			other.transform.parent.SendMessage("Lane", SendMessageOptions.DontRequireReceiver);
		}
	}
}
