/*
 * Each frame, turns off this camera's SmoothFollow once it comes within 20 units of the object
 * tagged "home".
 */
using System;
using UnityEngine;
[Serializable]
public class CameraScr : MonoBehaviour {
	public CameraScr() {
	}
	public virtual void Start() {
	}
	public virtual void Update() {
		if (!(Vector3.Distance(gameObject.transform.position, GameObject.FindWithTag("home").transform.position) >= 20)) {
			gameObject.GetComponent<SmoothFollow>().enabled = false;
		}
	}
}
