/*
 * Declares an empty component with no fields or per-frame logic.
 */
using System;
using UnityEngine;


[Serializable]
public class VehicleSoundController : MonoBehaviour
{
	public VehicleSoundController()
	{
	}
}
