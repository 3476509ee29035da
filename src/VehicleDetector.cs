/*
 * Any collider entering this trigger, whatever its tag, sends Lane to the parent.
 */
using System;
using UnityEngine;


[Serializable]
public class VehicleDetector : MonoBehaviour
{
	public VehicleDetector()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		transform.parent.SendMessage("Lane", SendMessageOptions.DontRequireReceiver);
	}
}
