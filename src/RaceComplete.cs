/*
 * Tracks an opponent moving along a spline: it counts the checkpoint triggers the opponent enters,
 * and once that count equals the number of tagged checkpoints it ends the game three seconds
 * later. Each frame it also freezes the opponent's and player's rigidbodies after game over, and
 * sets the level as cleared when the player's checkpoint count reaches the total first.
 */
using UnityEngine;

public class RaceComplete : MonoBehaviour {

	public GameObject lastPoint;
	float distance;
	int totalCheckPoints;
	bool stopCalculatin;
	GameObject[] checkPoints;
	int counterOpponent;
	bool loseCondition;

	// Use this for initialization
	void Start () {
		checkPoints = GameObject.FindGameObjectsWithTag ("CheckPoint");
		totalCheckPoints = GameObject.FindGameObjectsWithTag("CheckPoint").Length;
		stopCalculatin = false;
		loseCondition = false;
		counterOpponent = 0;
	}

	void GameOver(){
		GameObject.FindGameObjectWithTag("Player").GetComponent<HeliController>().enabled = false;
		GameObject.Find ("Main Camera").GetComponent<RadarSystem> ().enabled = false;
		GameObject.Find ("Main Camera").GetComponent<SmoothFollowBB> ().enabled = false;
		GameManager.GameOver = true;
	}
	// Update is called once per frame
	void Update () {
		if (GameManager.GameOver) {
			gameObject.GetComponent<SplineController>().enabled=false;
			gameObject.GetComponent<SplineInterpolator>().enabled=false;
			gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		}

		// The opponent has reached every checkpoint, so the player loses.
		if (counterOpponent == totalCheckPoints) {
			Invoke("GameOver",3f);
			loseCondition = true;
		}
		// Once the player has cleared the level, distance keeps its last value.
		if (!stopCalculatin) {
			distance = Vector3.Distance (this.transform.position, lastPoint.transform.position);
		}
		if (distance < 3f) {
			Debug.Log ("LevelFailed");
		}else if(CheckPoints.counterCheckPoints == totalCheckPoints){
			// The opponent finishing first blocks the win.
			if(!loseCondition)
				GameManager.LevelCleared = true;
			stopCalculatin=true;
			
		}
	}
	void OnTriggerEnter(Collider other){
		// Both tags count, so already cleared checkpoints also add to the opponent's progress.
		if (other.gameObject.tag == "CheckPoint" || other.gameObject.tag == "CheckPointCleared") {
			counterOpponent++;
		}
	}
}
