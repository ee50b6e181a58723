using System;
using UnityNamespace = UnityEngine;
[Serializable]
public class SmoothFollow : UnityNamespace.MonoBehaviour {
	[NonSerialized]
	public static UnityNamespace.Transform target;
	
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
			UnityNamespace.Vector3 back = (((UnityNamespace.Component)(this)).transform.position - target.position).normalized;
			UnityNamespace.Vector3 wanted = target.position + back * distance + UnityNamespace.Vector3.up * height;
			((UnityNamespace.Component)(this)).transform.position = UnityNamespace.Vector3.Lerp(((UnityNamespace.Component)(this)).transform.position, wanted, damping * UnityNamespace.Time.deltaTime);
			((UnityNamespace.Component)(this)).transform.LookAt(target);
		}
	}
}
