/*
 * Drives a slow-motion follow camera for a sniper bullet and settles the hit. Awake finds the two
 * player cameras, then Start turns them off and slows time to 1/70. SetTarget must supply the
 * raycast hit before Update runs, since Update measures travel against it. Update eases time back
 * up, detaches the camera for a close-up near the hit point and, on arrival, plays the hit, spawns
 * blood and tells the animal; setBack then restores time and sets the level-clear or game-over
 * flag.
 */
using UnityEngine;

public class SniperBulletACam : MonoBehaviour {

	public GameObject myCam;
	public GameObject bloodEffect;
	public AudioClip hitFX;

	Camera FPSMain, gunView;
	Vector3 rotationAngle;
	Vector3 camLerpPos, previousPos, currentPos;
	float initialMaxDeltaTime, distanceCovered;
	RaycastHit target;
	bool stopCam;
	bool targetHit;
	bool stopTimeLerp;

	void Start () {

		previousPos = transform.position;
		currentPos = transform.position;
		FPSMain.enabled = false;
		gunView.enabled = false;
		stopTimeLerp = false;
		camLerpPos = Vector3.zero;
		stopCam = false;
		targetHit = false;
		rotationAngle = new Vector3(0, 0, 360);
		// The fixed step and maximum delta are scaled with timeScale so physics keeps pace with
		// slowed time, e.g. timeScale 1 becomes about 0.0143 and the fixed step about 0.00029.
		Time.timeScale /= 70;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
		initialMaxDeltaTime = Time.maximumDeltaTime;
		Time.maximumDeltaTime /= 70;
	}

	void Awake()
	{
		FPSMain = GameObject.Find ("FPSCamera").GetComponent<Camera>();
		gunView = GameObject.Find ("GunView").GetComponent<Camera>();
	}

	void Update () {

		currentPos = transform.position;
		// This path length since Start is compared below with the raycast distance to decide when
		// the bullet reaches the target.
		distanceCovered += Vector3.Distance(currentPos, previousPos);

		if(!stopCam && !stopTimeLerp)
		{
			Time.timeScale = Mathf.Lerp (Time.timeScale, 3.5f, Time.deltaTime * 0.8f);
			Time.fixedDeltaTime = 0.02f * Time.timeScale;
			Time.maximumDeltaTime = Time.timeScale * initialMaxDeltaTime;
		}
		transform.Rotate (rotationAngle * Time.deltaTime * 0.75f);

		// Within 7.5 units of the hit point the camera is unparented once and eases toward a point
		// 4 up and 5 along z while turning to face the target.
		if(Vector3.Distance(transform.position, target.point) <= 7.5f && !stopCam)
		{
			stopCam = true;
			myCam.transform.parent = null;
			camLerpPos = myCam.transform.position + new Vector3(0, 4, 5);
		}

		if(stopCam)
		{
			if(!stopTimeLerp)
			{
				Time.timeScale = Mathf.Lerp (Time.timeScale, 0.5f, Time.deltaTime * 5f);
				Time.fixedDeltaTime = 0.02f * Time.timeScale;
				Time.maximumDeltaTime = Time.timeScale * initialMaxDeltaTime;
			}
			myCam.transform.rotation = Quaternion.Slerp(myCam.transform.rotation, Quaternion.LookRotation(target.transform.position - myCam.transform.position), Time.deltaTime);
			myCam.transform.position = Vector3.Slerp(myCam.transform.position, camLerpPos, Time.deltaTime);
		}

		if(distanceCovered >= target.distance && !targetHit)
		{
			GetComponent<AudioSource>().PlayOneShot(hitFX);
			// Invoke counts scaled time, so the 3.5 second delay stretches while time is slowed.
			Invoke("setBack", 3.5f);
			targetHit = true;
			GameObject bldEffect = Instantiate(bloodEffect, transform.root.position, transform.root.rotation) as GameObject;
			bldEffect.transform.parent = target.transform;
			string hitType;
			if(target.collider.tag == "Head")
				hitType = "Head Shot";
			else
				hitType = "Body Shot";
			if(hitType == "Head Shot")
			{
				target.transform.root.GetComponent<AnimalBehavior>().GotHit(hitType, "Head");
			}
			else
			{
				target.transform.root.GetComponent<AnimalBehavior>().GotHit(hitType, "Body");
			}
			Destroy(bldEffect, 2);
		}

		previousPos = transform.position;
	}

	void setBack()
	{
		stopTimeLerp = true;
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
		Time.maximumDeltaTime = Time.timeScale * initialMaxDeltaTime;
		
		if(target.transform.root.GetComponent<AnimalBehavior>().headShot && target.collider.tag == "Head")
			GamePlayScript.levelClear = true;
		else if(target.transform.root.GetComponent<AnimalBehavior>().bodyShot && target.collider.tag == "Body")
			GamePlayScript.levelClear = true;
		else
			GamePlayScript.gameOver = true;
	}

	public void SetTarget(RaycastHit hit)
	{
		target = hit;
	}
}
