using System;
using System.Collections;
using System.Collections.Generic;
using UnityNamespace = UnityEngine;
[Serializable]
public class Ball : UnityNamespace.MonoBehaviour {
	private UnityNamespace.Vector3 forward;
	
	private float angle22;
	
	public UnityNamespace.Vector3 startCam;
	
	public UnityNamespace.Quaternion startCamRot;
	
	public UnityNamespace.Vector3 SwipeVector;
	
	public UnityNamespace.Vector3 SwipeLengthVector;
	
	private float forceFac;
	
	public bool canHome = true;
	
	[NonSerialized]
	public static int speedNo;
	
	private bool camRotate;
	
	public UnityNamespace.GameObject MainCamObj;
	
	public UnityNamespace.GameObject PitchCam;
	
	public Player playerObj;
	
	public GameController GCObj;
	
	public UnityNamespace.AudioClip hitSound;
	
	public bool alreadyHome;
	
	public bool isFoul;
	
	public bool groundTouch;
	
	public UnityNamespace.Vector3 groundBump;
	
	public bool isKeeper;
	
	public bool batTouch;
	
	[NonSerialized]
	public static float SwipeDuration;
	
	public Ball() {
	}
	static Ball() {
	}
	/// <summary>
	/// Sets up one pitch: waits for the scene to settle, captures the camera pose for later reset,
	/// then launches the ball after the pitcher's wind-up delay.
	/// </summary>
	public virtual IEnumerator Start() {
		SwipeDuration = (float)0;
		groundTouch = false;
		isKeeper = false;
		batTouch = false;
		speedNo = 0;
		yield return new UnityNamespace.WaitForSeconds(0.2f);
		// The 0.2 second wait above lets the camera reach its start pose before it is recorded.
		startCam = UnityNamespace.GameObject.Find("Main Camera").transform.position;
		startCamRot = UnityNamespace.GameObject.Find("Main Camera").transform.rotation;
		// Only the first pitch plays the orbiting pitch-camera intro and hides the main camera
		// until camRotOff restores it.
		if (GCObj.firstTime) {
			startCam = UnityNamespace.GameObject.Find("Main Camera").transform.position;
			startCamRot = UnityNamespace.GameObject.Find("Main Camera").transform.rotation;
			MainCamObj = UnityNamespace.GameObject.Find("Main Camera");
			PitchCam = UnityNamespace.GameObject.FindWithTag("camera2");
			MainCamObj.SetActive(false);
		}
		UnityNamespace.GameObject.FindWithTag("offBall").GetComponent<UnityEngine.Renderer>().enabled = false;
		((UnityNamespace.Animator)UnityNamespace.GameObject.FindWithTag("pitcher").GetComponent(typeof(UnityNamespace.Animator))).enabled = true;
		if (GCObj.firstTime) {
			camRotate = true;
			StartCoroutine_Auto(camRotOff());
		}
		StartCoroutine_Auto(offBallTime());
		// This wait matches the pitcher's throw; the ball stays invisible and kinematic until it
		// ends.
		yield return new UnityNamespace.WaitForSeconds(3.15f);
		StartCoroutine_Auto(SetPitcherOff());
		((UnityEngine.Component)(this)).gameObject.GetComponent<UnityEngine.Renderer>().enabled = true;
		// Range with int bounds excludes the upper bound, so speedNo is only ever 1 or 2.
		speedNo = UnityNamespace.Random.Range((int)1, (int)3);
		// The impulse is scaled from the offset to the dirBox target, so moving that target
		// changes pitch speed too.
		forward = UnityNamespace.GameObject.FindWithTag("dirBox").transform.position - ((UnityEngine.Component)(this)).gameObject.transform.position;
		((UnityNamespace.Component)(this)).gameObject.GetComponent<UnityNamespace.Rigidbody>().isKinematic = false;
		if (speedNo == 1) {
			((UnityNamespace.Component)(this)).gameObject.GetComponent<UnityNamespace.Rigidbody>().AddRelativeForce(new UnityNamespace.Vector3(forward.x, forward.y, forward.z) * 0.2f, UnityNamespace.ForceMode.Impulse);
			((UnityNamespace.Component)(this)).gameObject.GetComponent<UnityNamespace.ConstantForce>().force = new UnityNamespace.Vector3((float)0, 4.86f, (float)0);
		} else {
			if (speedNo == 2) {
				((UnityNamespace.Component)(this)).gameObject.GetComponent<UnityNamespace.Rigidbody>().AddRelativeForce(new UnityNamespace.Vector3(forward.x, forward.y, forward.z) * 0.3f, UnityNamespace.ForceMode.Impulse);
				((UnityNamespace.Component)(this)).gameObject.GetComponent<UnityNamespace.ConstantForce>().force = new UnityNamespace.Vector3((float)0, 4.8f, (float)0);
			}
		}
		((UnityNamespace.Behaviour)(((UnityNamespace.Component)(this)).gameObject.GetComponent<UnityNamespace.ConstantForce>())).enabled = true;
		canHome = true;
		alreadyHome = false;
	}
	public virtual void Update() {
		if (UnityNamespace.Time.timeScale != 0) {
			int x = 0;
			// Zeroes the y component of the quaternion every frame, which is not the same as
			// zeroing the yaw angle.
			UnityEngine.Quaternion y = ((UnityEngine.Component)(this)).transform.rotation;
			float z = y.y = x;
			UnityEngine.Quaternion @as = ((UnityEngine.Component)(this)).transform.rotation = y;
			if (playerObj==null) {
				playerObj = (Player) UnityNamespace.GameObject.FindWithTag("Batter").GetComponent(typeof(Player));
				UnityNamespace.Debug.Log("PlayerObj = null");
			}
			if (GCObj==null) {
				GCObj = (GameController) UnityNamespace.GameObject.FindWithTag("GameController").GetComponent(typeof(GameController));
			}
			if (UnityNamespace.Input.GetKeyUp(UnityNamespace.KeyCode.Escape)) {
				UnityNamespace.Application.LoadLevel("GamePlay");
			}
			if (camRotate) {
				UnityNamespace.GameObject.FindWithTag("camera2").transform.RotateAround(UnityNamespace.GameObject.FindWithTag("pitcher").transform.position,  - UnityNamespace.Vector3.up, 15 * UnityNamespace.Time.deltaTime);
			}
		}
	}
	/// <summary>
	/// Each tag sets flags that later decide scoring in Destroy, so the order of contacts matters.
	/// </summary>
	public virtual void OnCollisionEnter(UnityNamespace.Collision other) {
		if (Equals(other.gameObject.tag, "bat")) {
			UnityNamespace.Debug.Log("Touch!");
			batTouch = true;
			((UnityNamespace.Component)(this)).GetComponent<UnityEngine.Rigidbody>().constraints = ((UnityEngine.Rigidbody) ((UnityNamespace.Component)(this)).GetComponent<UnityNamespace.Rigidbody>()).constraints & ~UnityNamespace.RigidbodyConstraints.FreezePositionY;
			((UnityEngine.Behaviour)(((UnityEngine.Component)(this)).gameObject.GetComponent<UnityEngine.ConstantForce>())).enabled = false;
			((UnityNamespace.Component)(this)).gameObject.GetComponent<UnityNamespace.Rigidbody>().velocity = UnityNamespace.Vector3.zero;
			((UnityEngine.Component)(this)).gameObject.transform.rotation = UnityNamespace.Quaternion.Euler(new UnityEngine.Vector3( - GetLength(), - (GetAngle() - 90), (float)0));
			// Swipe distance per second divided by 4; a SwipeDuration of zero yields infinity
			// here.
			forceFac = UnityNamespace.Vector3.Distance(playerObj.mouseStart, playerObj.mouseEnd) / (4 * SwipeDuration);
			UnityNamespace.Debug.Log(forceFac);
			((UnityEngine.Component)(this)).gameObject.GetComponent<UnityEngine.Rigidbody>().AddRelativeForce( - new UnityNamespace.Vector3(forward.x, (float)0, forward.z) * 2 * forceFac, UnityEngine.ForceMode.Impulse);
			((UnityEngine.Rigidbody) ((UnityNamespace.Component)(this)).gameObject.GetComponent<UnityNamespace.Rigidbody>()).AddForce(0, 50 * UnityNamespace.Vector3.Distance(playerObj.mouseStart, playerObj.mouseEnd) / SwipeDuration, 0);
			if (UnityNamespace.PlayerPrefs.GetInt("mute") == 0) {
				((UnityNamespace.AudioSource) ((UnityNamespace.Component)(this)).GetComponent<UnityNamespace.AudioSource>()).PlayOneShot(hitSound);
				UnityNamespace.Debug.Log("Sound Play");
			}
			SmoothFollow.target = ((UnityNamespace.Component)(this)).gameObject.transform;
			((UnityNamespace.Behaviour)(((SmoothFollow) UnityNamespace.GameObject.Find("Main Camera").GetComponent(typeof(SmoothFollow))))).enabled = true;
		}
		if (Equals(other.gameObject.tag, "home")) {
			// alreadyHome prevents a second home collision from scoring twice; any earlier ground,
			// foul or keeper contact clears canHome.
			if (canHome && !alreadyHome) {
				GCObj.isHomeRun = true;
				alreadyHome = true;
				GCObj.homeRuns += 1;
				UnityNamespace.Debug.Log("HomeRun");
				((UnityNamespace.Rigidbody) ((UnityNamespace.Component)(this)).GetComponent<UnityNamespace.Rigidbody>()).isKinematic = true;
				((UnityEngine.Renderer) ((UnityNamespace.Component)(this)).GetComponent<UnityEngine.Renderer>()).enabled = false;
				StartCoroutine_Auto(Destroy());
				GCObj.score += 100;
			}
			// Reaching home after bouncing counts as a hit rather than a home run.
			if (groundTouch) {
				((UnityNamespace.Rigidbody) ((UnityNamespace.Component)(this)).GetComponent<UnityNamespace.Rigidbody>()).isKinematic = true;
				((UnityEngine.Renderer) ((UnityNamespace.Component)(this)).GetComponent<UnityEngine.Renderer>()).enabled = false;
				GCObj.isHit = true;
				UnityNamespace.Debug.Log("Hit Hit");
				StartCoroutine_Auto(Destroy());
			}
		}
		if (Equals(other.gameObject.tag, "ground")) {
			canHome = false;
			groundTouch = true;
			UnityNamespace.Debug.Log("Ground");
			groundBump = ((UnityEngine.Component)(this)).gameObject.transform.position;
			// Destroy is started on every ground contact, so several resets can be queued for one
			// ball.
			StartCoroutine_Auto(Destroy());
		}
		if (Equals(other.gameObject.tag, "notHome")) {
			canHome = false;
			UnityNamespace.Debug.Log("tocuhed foul");
			if (!groundTouch) {
				((UnityNamespace.Rigidbody) ((UnityNamespace.Component)(this)).GetComponent<UnityNamespace.Rigidbody>()).isKinematic = true;
				((UnityEngine.Renderer) ((UnityNamespace.Component)(this)).GetComponent<UnityEngine.Renderer>()).enabled = false;
				StartCoroutine_Auto(Destroy());
			}
		}
		if (Equals(other.gameObject.tag, "keeper")) {
			canHome = false;
			UnityNamespace.Debug.Log("tocuhed foul");
			// Only a ball that was struck counts as a foul when it reaches the keeper; a missed
			// pitch simply resets.
			if (batTouch) {
				GCObj.isFoul = true;
			}
			((UnityNamespace.Rigidbody) ((UnityNamespace.Component)(this)).GetComponent<UnityNamespace.Rigidbody>()).isKinematic = true;
			((UnityEngine.Renderer) ((UnityNamespace.Component)(this)).GetComponent<UnityEngine.Renderer>()).enabled = false;
			isKeeper = true;
			StartCoroutine_Auto(playerObj.ballAgain());
			StartCoroutine_Auto(Destroy());
		}
	}
	public virtual void OnTriggerEnter(UnityNamespace.Collider other) {
		if (Equals(((UnityEngine.Component)(other)).gameObject.tag, "foulWall")) {
			UnityNamespace.Debug.Log("Foul; triigered");
			GCObj.isFoul = true;
			isFoul = true;
			((UnityNamespace.Rigidbody) ((UnityNamespace.Component)(this)).GetComponent<UnityNamespace.Rigidbody>()).isKinematic = true;
			((UnityEngine.Renderer) ((UnityNamespace.Component)(this)).GetComponent<UnityEngine.Renderer>()).enabled = false;
			StartCoroutine_Auto(Destroy());
			canHome = false;
		}
	}
	public virtual IEnumerator offBallTime() {
		yield return new UnityNamespace.WaitForSeconds(1.8f);
		UnityNamespace.GameObject.FindWithTag("offBall").GetComponent<UnityEngine.Renderer>().enabled = true;
	}
	public virtual IEnumerator SetPitcherOff() {
		UnityNamespace.GameObject.FindWithTag("offBall").GetComponent<UnityEngine.Renderer>().enabled = false;
		yield return new UnityNamespace.WaitForSeconds(4.7f);
		((UnityNamespace.Animator)UnityNamespace.GameObject.FindWithTag("pitcher").GetComponent(typeof(UnityNamespace.Animator))).enabled = false;
	}
	/// <summary>
	/// Swipe direction in degrees from Atan2, range -180 to 180; 57.29578 converts radians to
	/// degrees.
	/// </summary>
	public virtual float GetAngle() {
		SwipeVector = playerObj.mouseEnd - playerObj.mouseStart;
		angle22 = UnityNamespace.Mathf.Atan2(SwipeVector.y, SwipeVector.x) * 57.29578f;
		return angle22;
	}
	public virtual float GetLength() {
		SwipeLengthVector = playerObj.mouseEnd - playerObj.mouseStart;
		return SwipeLengthVector.magnitude / 10f;
	}
	/// <summary>
	/// Ends the pitch: after 3 seconds the camera is restored, distance points are awarded, round
	/// end is checked, and the ball is removed.
	/// </summary>
	public virtual IEnumerator Destroy() {
		StartCoroutine_Auto(GCObj.popOff());
		yield return new UnityNamespace.WaitForSeconds(3);
		SmoothFollow.target = null;
		UnityNamespace.Debug.Log("resetting camera");
		UnityNamespace.GameObject.Find("Main Camera").transform.position = startCam;
		UnityNamespace.GameObject.Find("Main Camera").transform.rotation = startCamRot;
		if (GCObj.firstTime) {
			GCObj.firstTime = false;
		}
		if (!alreadyHome && !GCObj.isHomeRun && !isFoul) {
			// Distance points need the landing spot on the lower-x side of the batter, no keeper
			// catch, and more than 5 units away; a landing 12.7 units off adds 12.
			if (groundBump.x < UnityEngine.GameObject.FindWithTag("Batter").transform.position.x && !isKeeper && UnityEngine.Vector3.Distance(groundBump, UnityNamespace.GameObject.FindWithTag("Batter").transform.position) > 5) {
				GCObj.score = (int)(GCObj.score + UnityNamespace.Vector3.Distance(groundBump, UnityEngine.GameObject.FindWithTag("Batter").transform.position));
			}
		}
		// Reaching the required score adds half the remaining seconds as a bonus and pauses the
		// game.
		if (GCObj.score >= GCObj.reqScore) {
			GCObj.score += UnityNamespace.Mathf.RoundToInt(GCObj.seconds / 2);
			GCObj.isRO = true;
			UnityNamespace.Time.timeScale = (float)0;
		}
		GCObj.autoPitch = true;
		UnityNamespace.Object.Destroy(((UnityEngine.Component)(this)).gameObject);
	}
	/// <summary>
	/// Ends the intro orbit after 3 seconds and moves the pitch camera to a fixed pose.
	/// </summary>
	public virtual IEnumerator camRotOff() {
		yield return new UnityNamespace.WaitForSeconds((float)3);
		camRotate = false;
		MainCamObj.SetActive(true);
		PitchCam.transform.position = new UnityNamespace.Vector3(14.7f, 1.1f, -13.67f);
		PitchCam.transform.rotation = UnityNamespace.Quaternion.Euler((float)0, 11.56842f, (float)0);
	}
}
