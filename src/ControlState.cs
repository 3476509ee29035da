/*
 * Lists touch-input stages, from waiting for touches through moving, zooming and rotating.
 */
using System;
using UnityEngine;


[Serializable]
public enum ControlState
{
	WaitingForFirstTouch,
	WaitingForSecondTouch,
	MovingCharacter,
	WaitingForMovement,
	ZoomingCamera,
	RotatingCamera,
	WaitingForNoFingers
}
