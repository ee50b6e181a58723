using System;
using System.Collections;
using UnityNamespace = UnityEngine;
[Serializable]
public class Player : UnityNamespace.MonoBehaviour {
	public UnityNamespace.Vector3 mouseStart;
	
	public UnityNamespace.Vector3 mouseEnd;
	
	private float swipeStart;
	
	public Player() {
	}
	/// <summary>
	/// Records the swipe: the batter stands in its stance while the button is held and swings when
	/// it is released.
	/// </summary>
	public virtual void Update() {
		if (UnityNamespace.Time.timeScale != 0) {
			if (UnityNamespace.Input.GetMouseButtonDown(0)) {
				mouseStart = UnityNamespace.Input.mousePosition;
				swipeStart = UnityNamespace.Time.time;
				((UnityNamespace.Animator)((UnityNamespace.Component)(this)).GetComponent(typeof(UnityNamespace.Animator))).enabled = false;
			}
			if (UnityNamespace.Input.GetMouseButtonUp(0)) {
				mouseEnd = UnityNamespace.Input.mousePosition;
				Ball.SwipeDuration = UnityNamespace.Time.time - swipeStart;
				((UnityNamespace.Animator)((UnityNamespace.Component)(this)).GetComponent(typeof(UnityNamespace.Animator))).enabled = true;
			}
		}
	}
	/// <summary>
	/// Started on the ball when a pitch reaches the keeper; readies the batter for the next ball.
	/// </summary>
	public virtual IEnumerator ballAgain() {
		yield return new UnityNamespace.WaitForSeconds((float)1);
		((UnityNamespace.Animator)((UnityNamespace.Component)(this)).GetComponent(typeof(UnityNamespace.Animator))).enabled = false;
	}
}
