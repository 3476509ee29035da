using System;
using UnityEngine;


[Serializable]
public class GameController : MonoBehaviour
{
	// Read by VehicleEmitter: vehicles are emitted only while this is true.
	public static bool canEmitt;

	public GameController()
	{
	}

	// The traffic runs from the start of each game until the boy falls.
	public virtual void Start()
	{
		canEmitt = true;
	}
}
