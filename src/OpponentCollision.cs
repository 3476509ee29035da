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
			// Sends Fall to Boy, whose Boy script receives it.
			GameObject.Find("Boy").SendMessage("Fall", SendMessageOptions.DontRequireReceiver);
		}
	}
}
