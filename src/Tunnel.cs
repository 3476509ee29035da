/*
 * Component with no members; it adds only its type to an object.
 */
using System;
using UnityEngine;


[Serializable]
public class Tunnel : MonoBehaviour
{
	public Tunnel()
	{
	}
}
