using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class Player : MonoBehaviour {
	public Vector3 mouseStart;
	
	public Vector3 mouseEnd;
	
	private float swipeStart;
	
	public Player() {
	}
	/// <summary>
	/// Records the swipe: the batter stands in its stance while the button is held and swings when
	/// it is released.
	/// </summary>
	public virtual void Update() {
		if (Time.timeScale != 0) {
			if (Input.GetMouseButtonDown(0)) {
				mouseStart = Input.mousePosition;
				swipeStart = Time.time;
				GetComponent<Animator>().enabled = false;
			}
			if (Input.GetMouseButtonUp(0)) {
				mouseEnd = Input.mousePosition;
				Ball.SwipeDuration = Time.time - swipeStart;
				GetComponent<Animator>().enabled = true;
			}
		}
	}
	/// <summary>
	/// Started on the ball when a pitch reaches the keeper; readies the batter for the next ball.
	/// </summary>
	public virtual IEnumerator ballAgain() {
		yield return new WaitForSeconds(1);
		GetComponent<Animator>().enabled = false;
	}
}
