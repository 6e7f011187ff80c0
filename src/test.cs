/*
 * Each frame, eases this object toward the point (0, 5, -10) in target's local space with
 * SmoothDamp, keeping velocity between frames.
 */
using System;



using UnityEngine;

[System.Serializable]
public class test : MonoBehaviour
{
	public test()
	{
		smoothTime = 0.3f;
		velocity = Vector3.zero;
	}
	public Transform target;
	public float smoothTime;
	Vector3 velocity;

	public void Update()
	{
		var tp = target.TransformPoint(new Vector3(0, 5, -10));
		transform.position = Vector3.SmoothDamp(transform.position, tp, ref velocity, smoothTime);
	}
}
