/*
 * Two choices, PerDuration and PerSecond, with values 0 and 1.
 */
using System;
using UnityEngine;


[Serializable]
public enum option
{
	PerDuration,
	PerSecond
}
