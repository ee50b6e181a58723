using System;
using UnityEngine;
[Serializable]
public class SmoothFollow : MonoBehaviour {
	[NonSerialized]
	public static Transform target;
	
	public float distance = 10f;
	
	public float height = 5f;
	
	public float damping = 2f;
	
	public SmoothFollow() {
	}
	/// <summary>
	/// Closes in on the point distance units back from the target, along the line from the target
	/// to the camera, and height units above it, then looks at the target.
	/// </summary>
	public virtual void LateUpdate() {
		if (target != null) {
			Vector3 back = (transform.position - target.position).normalized;
			Vector3 wanted = target.position + back * distance + Vector3.up * height;
			transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
			transform.LookAt(target);
		}
	}
}
