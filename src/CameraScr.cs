using System;
using UnityNamespace = UnityEngine;
[Serializable]
public class CameraScr : UnityNamespace.MonoBehaviour {
	public CameraScr() {
	}
	public virtual void Start() {
	}
	public virtual void Update() {
		// Stops following once the camera is within 20 units of the home object, keeping the
		// camera from closing in further on it.
		if (!(UnityNamespace.Vector3.Distance(((UnityEngine.Component)(this)).gameObject.transform.position, UnityEngine.GameObject.FindWithTag("home").transform.position) >= 20)) {
			((UnityNamespace.Behaviour)(((SmoothFollow) ((UnityNamespace.Component)(this)).gameObject.GetComponent(typeof(SmoothFollow))))).enabled = false;
		}
	}
}
