using System;
using UnityEngine;


[Serializable]
public class Boy : MonoBehaviour
{
	// Set by whatever controls the boy; false until then.
	public static bool isJumping;

	public static bool isCrouch;

	public Boy()
	{
	}

	// Sent by whatever the boy runs into. The fall stops the traffic.
	public virtual void Fall()
	{
		GameController.canEmitt = false;
	}
}
