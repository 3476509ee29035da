/*
 * Gas pickup that destroys itself once 50 units behind Main; on player contact it spawns a sound
 * object, shifts GUIGasIndicator 0.18 to the left, then destroys itself.
 */
using System;
using UnityEngine;


[Serializable]
public class GetGas : MonoBehaviour
{
	public GameObject gasSound;

	public GetGas()
	{
	}

	public virtual void Update()
	{
		if (!(transform.position.z > GameObject.Find("Main").transform.position.z - 50))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.transform.tag == "Player")
		{
			UnityEngine.Object.Instantiate(gasSound);
			// Transform.position is a struct, so it is read, changed and assigned back.
			float x = GameObject.Find("GUIGasIndicator").transform.position.x - 0.18f;
			Vector3 position = GameObject.Find("GUIGasIndicator").transform.position;
			position.x = x;
			GameObject.Find("GUIGasIndicator").transform.position = position;
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
