/*
 * Vehicle hit box: any player contact sends Fall to Boy and destroys MainShadow, with no jump or
 * crouch check, and it relays lane changes from detectors.
 */
using System;
using UnityEngine;


[Serializable]
public class VehicleCollision : MonoBehaviour
{
	public VehicleCollision()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			GameObject.Find("Boy").SendMessage("Fall", SendMessageOptions.DontRequireReceiver);
			UnityEngine.Object.Destroy(GameObject.Find("MainShadow"));
		}
		if (other.tag == "VehicleDetector" && tag == "RoadBlock")
		{
			other.transform.parent.SendMessage("Lane", SendMessageOptions.DontRequireReceiver);
		}
	}
}
