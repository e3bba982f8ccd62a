using UnityEngine;

// On the player: counts the checkpoints it clears.
public class CheckPoints : MonoBehaviour
{
	public static int counterCheckPoints;

	void Start () {
		counterCheckPoints = 0;
	}

	void OnTriggerEnter(Collider other){
		// Retagged so it counts once; the rival counts both tags.
		if (other.gameObject.tag == "CheckPoint") {
			counterCheckPoints++;
			other.gameObject.tag = "CheckPointCleared";
		}
	}
}
