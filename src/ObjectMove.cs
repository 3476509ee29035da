/*
 * Slides this object toward negative z at 20 units per second and destroys it once it is 50 units
 * behind Boy.
 */
using System;
using UnityEngine;


[Serializable]
public class ObjectMove : MonoBehaviour
{
	private int speed;

	public Transform boy;

	public ObjectMove()
	{
		speed = 20;
	}

	public virtual void Start()
	{
		boy = GameObject.Find("Boy").transform;
	}

	public virtual void Update()
	{
		// Scaling by deltaTime keeps the speed per second, not per frame.
		float z = transform.position.z - speed * UnityEngine.Time.deltaTime;
		Vector3 position = transform.position;
		position.z = z;
		transform.position = position;
		if (!(transform.position.z > boy.transform.position.z - 50))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
