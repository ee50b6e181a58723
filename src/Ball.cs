/*
 * Runs one pitch as a chain of coroutines. Start waits, shows the pitcher and "offBall" markers,
 * and on the first pitch swaps to the orbiting pitch camera. After 3.15 seconds it launches the
 * ball toward "dirBox" at one of two speeds. OnCollisionEnter and OnTriggerEnter use collider tags
 * to set home run, hit or foul flags on GCObj, and the bat hit turns the Player's swipe into a new
 * heading and force. Each outcome ends in Destroy, which resets the camera, scores a grounded hit
 * by distance, checks the target score and removes the ball. The static speedNo and SwipeDuration
 * outlive each ball, so Start resets them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class Ball : MonoBehaviour {
	private Vector3 forward;
	
	private float angle;
	
	public Vector3 startCam;
	
	public Quaternion startCamRot;
	
	public Vector3 SwipeVector;
	
	public Vector3 SwipeLengthVector;
	
	private float forceFac;
	
	public bool canHome = true;
	
	[NonSerialized]
	public static int speedNo;
	
	private bool camRotate;
	
	public GameObject MainCamObj;
	
	public GameObject PitchCam;
	
	public Player playerObj;
	
	public GameController GCObj;
	
	public AudioClip hitSound;
	
	public bool alreadyHome;
	
	public bool isFoul;
	
	public bool groundTouch;
	
	public Vector3 groundBump;
	
	public bool isKeeper;
	
	public bool batTouch;
	
	[NonSerialized]
	public static float SwipeDuration;
	
	public Ball() {
	}
	static Ball() {
	}
	public virtual IEnumerator Start() {
		// Reset per-pitch state here because a new Ball starts each pitch and the two statics keep
		// their old values.
		SwipeDuration = 0;
		groundTouch = false;
		isKeeper = false;
		batTouch = false;
		speedNo = 0;
		yield return new WaitForSeconds(0.2f);
		// Destroy puts the camera back to this pose after the pitch.
		startCam = GameObject.Find("Main Camera").transform.position;
		startCamRot = GameObject.Find("Main Camera").transform.rotation;
		// The main camera is switched off only on the first pitch, and camRotOff turns it back on
		// three seconds later.
		if (GCObj.firstTime) {
			startCam = GameObject.Find("Main Camera").transform.position;
			startCamRot = GameObject.Find("Main Camera").transform.rotation;
			MainCamObj = GameObject.Find("Main Camera");
			PitchCam = GameObject.FindWithTag("camera2");
			MainCamObj.SetActive(false);
		}
		GameObject.FindWithTag("offBall").GetComponent<Renderer>().enabled = false;
		GameObject.FindWithTag("pitcher").GetComponent<Animator>().enabled = true;
		if (GCObj.firstTime) {
			camRotate = true;
			StartCoroutine_Auto(camRotOff());
		}
		StartCoroutine_Auto(offBallTime());
		yield return new WaitForSeconds(3.15f);
		StartCoroutine_Auto(SetPitcherOff());
		gameObject.GetComponent<Renderer>().enabled = true;
		// Integer Random.Range leaves out its upper bound, so speedNo is 1 or 2. Speed 1 uses a
		// 0.2 impulse with 4.86 lift, and speed 2 uses 0.3 with 4.8.
		speedNo = UnityEngine.Random.Range(1, 3);
		forward = GameObject.FindWithTag("dirBox").transform.position - gameObject.transform.position;
		// The body must stop being kinematic before the impulse can move it.
		gameObject.GetComponent<Rigidbody>().isKinematic = false;
		if (speedNo == 1) {
			gameObject.GetComponent<Rigidbody>().AddRelativeForce(forward * 0.2f, ForceMode.Impulse);
			gameObject.GetComponent<ConstantForce>().force = new Vector3(0, 4.86f, 0);
		} else {
			if (speedNo == 2) {
				gameObject.GetComponent<Rigidbody>().AddRelativeForce(forward * 0.3f, ForceMode.Impulse);
				gameObject.GetComponent<ConstantForce>().force = new Vector3(0, 4.8f, 0);
			}
		}
		gameObject.GetComponent<ConstantForce>().enabled = true;
		canHome = true;
		alreadyHome = false;
	}
	public virtual void Update() {
		if (Time.timeScale != 0) {
			Quaternion rotation = transform.rotation;
			rotation.y = 0;
			transform.rotation = rotation;
			if (playerObj==null) {
				playerObj = GameObject.FindWithTag("Batter").GetComponent<Player>();
				Debug.Log("PlayerObj = null");
			}
			if (GCObj==null) {
				GCObj = GameObject.FindWithTag("GameController").GetComponent<GameController>();
			}
			if (Input.GetKeyUp(KeyCode.Escape)) {
				Application.LoadLevel("GamePlay");
			}
			// While camRotate is set, the pitch camera orbits the pitcher at 15 degrees per second
			// around the downward axis.
			if (camRotate) {
				GameObject.FindWithTag("camera2").transform.RotateAround(GameObject.FindWithTag("pitcher").transform.position,  - Vector3.up, 15 * Time.deltaTime);
			}
		}
	}
	public virtual void OnCollisionEnter(Collision other) {
		if (Equals(other.gameObject.tag, "bat")) {
			Debug.Log("Touch!");
			batTouch = true;
			// This clears only the FreezePositionY bit so the hit ball can rise, and it leaves any
			// other constraints set.
			GetComponent<Rigidbody>().constraints = GetComponent<Rigidbody>().constraints & ~RigidbodyConstraints.FreezePositionY;
			gameObject.GetComponent<ConstantForce>().enabled = false;
			gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
			// Pitch is minus GetLength and yaw is minus (GetAngle minus 90). A straight-up swipe
			// 100 units long gives angle 90, so yaw is 0 and pitch is -10.
			gameObject.transform.rotation = Quaternion.Euler(new Vector3( - GetLength(), - (GetAngle() - 90), 0));
			forceFac = Vector3.Distance(playerObj.mouseStart, playerObj.mouseEnd) / (4 * SwipeDuration);
			Debug.Log(forceFac);
			// The horizontal part of the pitch direction is reversed and applied in the ball's new
			// local frame, so the rotation above steers the hit.
			gameObject.GetComponent<Rigidbody>().AddRelativeForce( - new Vector3(forward.x, 0, forward.z) * 2 * forceFac, ForceMode.Impulse);
			gameObject.GetComponent<Rigidbody>().AddForce(0, 50 * Vector3.Distance(playerObj.mouseStart, playerObj.mouseEnd) / SwipeDuration, 0);
			if (PlayerPrefs.GetInt("mute") == 0) {
				GetComponent<AudioSource>().PlayOneShot(hitSound);
				Debug.Log("Sound Play");
			}
			// The main camera follows the ball until CameraScr turns SmoothFollow off near home.
			SmoothFollow.target = gameObject.transform;
			GameObject.Find("Main Camera").GetComponent<SmoothFollow>().enabled = true;
		}
		if (Equals(other.gameObject.tag, "home")) {
			// Touching ground, "notHome", "keeper" or "foulWall" clears canHome. alreadyHome stops
			// a second touch from counting the same home run twice.
			if (canHome && !alreadyHome) {
				GCObj.isHomeRun = true;
				alreadyHome = true;
				GCObj.homeRuns += 1;
				Debug.Log("HomeRun");
				GetComponent<Rigidbody>().isKinematic = true;
				GetComponent<Renderer>().enabled = false;
				StartCoroutine_Auto(Destroy());
				GCObj.score += 100;
			}
			// A ball that landed first and then reaches home counts as a hit, not a home run.
			if (groundTouch) {
				GetComponent<Rigidbody>().isKinematic = true;
				GetComponent<Renderer>().enabled = false;
				GCObj.isHit = true;
				Debug.Log("Hit Hit");
				StartCoroutine_Auto(Destroy());
			}
		}
		if (Equals(other.gameObject.tag, "ground")) {
			canHome = false;
			groundTouch = true;
			Debug.Log("Ground");
			// Destroy reads this landing point to score a grounded hit.
			groundBump = gameObject.transform.position;
			StartCoroutine_Auto(Destroy());
		}
		if (Equals(other.gameObject.tag, "notHome")) {
			canHome = false;
			Debug.Log("tocuhed foul");
			if (!groundTouch) {
				GetComponent<Rigidbody>().isKinematic = true;
				GetComponent<Renderer>().enabled = false;
				StartCoroutine_Auto(Destroy());
			}
		}
		if (Equals(other.gameObject.tag, "keeper")) {
			canHome = false;
			Debug.Log("tocuhed foul");
			// Touching the keeper counts as a foul only after a bat touch; a missed pitch just
			// triggers ballAgain.
			if (batTouch) {
				GCObj.isFoul = true;
			}
			GetComponent<Rigidbody>().isKinematic = true;
			GetComponent<Renderer>().enabled = false;
			isKeeper = true;
			StartCoroutine_Auto(playerObj.ballAgain());
			StartCoroutine_Auto(Destroy());
		}
	}
	public virtual void OnTriggerEnter(Collider other) {
		if (Equals(other.gameObject.tag, "foulWall")) {
			Debug.Log("Foul; triigered");
			GCObj.isFoul = true;
			isFoul = true;
			GetComponent<Rigidbody>().isKinematic = true;
			GetComponent<Renderer>().enabled = false;
			StartCoroutine_Auto(Destroy());
			canHome = false;
		}
	}
	/// <summary>
	/// Shows "offBall" 1.8 seconds after Start; SetPitcherOff hides it again when the ball
	/// launches.
	/// </summary>
	public virtual IEnumerator offBallTime() {
		yield return new WaitForSeconds(1.8f);
		GameObject.FindWithTag("offBall").GetComponent<Renderer>().enabled = true;
	}
	public virtual IEnumerator SetPitcherOff() {
		GameObject.FindWithTag("offBall").GetComponent<Renderer>().enabled = false;
		yield return new WaitForSeconds(4.7f);
		GameObject.FindWithTag("pitcher").GetComponent<Animator>().enabled = false;
	}
	/// <summary>
	/// Swipe direction in degrees from Atan2, range -180 to 180.
	/// </summary>
	public virtual float GetAngle() {
		// Also stores the swipe in SwipeVector.
		SwipeVector = playerObj.mouseEnd - playerObj.mouseStart;
		angle = Mathf.Atan2(SwipeVector.y, SwipeVector.x) * Mathf.Rad2Deg;
		return angle;
	}
	public virtual float GetLength() {
		SwipeLengthVector = playerObj.mouseEnd - playerObj.mouseStart;
		// For example, a swipe of magnitude 50 gives 5, which becomes the ball's pitch angle in
		// degrees.
		return SwipeLengthVector.magnitude / 10f;
	}
	public virtual IEnumerator Destroy() {
		// popOff starts at once, and the camera reset and scoring wait three seconds.
		StartCoroutine_Auto(GCObj.popOff());
		yield return new WaitForSeconds(3);
		SmoothFollow.target = null;
		Debug.Log("resetting camera");
		GameObject.Find("Main Camera").transform.position = startCam;
		GameObject.Find("Main Camera").transform.rotation = startCamRot;
		if (GCObj.firstTime) {
			GCObj.firstTime = false;
		}
		if (!alreadyHome && !GCObj.isHomeRun && !isFoul) {
			// Only a grounded ball that lands on the lower-x side of the batter, did not reach the
			// keeper and lies more than 5 away scores. The sum is truncated, so a distance of 37.8
			// adds 37.
			if (groundBump.x < GameObject.FindWithTag("Batter").transform.position.x && !isKeeper && Vector3.Distance(groundBump, GameObject.FindWithTag("Batter").transform.position) > 5) {
				GCObj.score = (int)(GCObj.score + Vector3.Distance(groundBump, GameObject.FindWithTag("Batter").transform.position));
			}
		}
		// Reaching reqScore adds half the remaining seconds, rounded, as a bonus, for example 45
		// seconds gives 22. It then freezes time, which also stops Update's per-frame work.
		if (GCObj.score >= GCObj.reqScore) {
			GCObj.score += Mathf.RoundToInt(GCObj.seconds / 2);
			GCObj.isRO = true;
			Time.timeScale = 0;
		}
		// autoPitch is set before the ball is removed.
		GCObj.autoPitch = true;
		UnityEngine.Object.Destroy(gameObject);
	}
	public virtual IEnumerator camRotOff() {
		yield return new WaitForSeconds(3);
		camRotate = false;
		MainCamObj.SetActive(true);
		// The pitch camera is put back to a fixed pose after its orbit.
		PitchCam.transform.position = new Vector3(14.7f, 1.1f, -13.67f);
		PitchCam.transform.rotation = Quaternion.Euler(0, 11.56842f, 0);
	}
}
