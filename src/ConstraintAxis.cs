/*
 * Names the three world axes, numbered X 0, Y 1, Z 2.
 */
using System;
using UnityEngine;


[Serializable]
public enum ConstraintAxis
{
	X = 0,
	Y = 1,
	Z = 2
}
