using System;
using UnityEngine;


[Serializable]
public class OpponentCollision : MonoBehaviour
{
	public OpponentCollision()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			// Sends Fall to Bike, not Boy. Without a receiver, nothing happens.
			GameObject.Find("Bike").SendMessage("Fall", SendMessageOptions.DontRequireReceiver);
		}
	}
}
