using UnityEngine;

// The hunted animal. headShot and bodyShot are the shot the level asks for.
public class AnimalBehavior : MonoBehaviour {

	public bool headShot, bodyShot;
	public GUIStyle style;
	string hitShown;

	public void GotHit(string hitType, string part){
		// part is "Head" or "Body"; from now on the hit shows on screen.
		hitShown = hitType;
	}

	void OnGUI(){
		if (hitShown != null)
			GUI.Label(new Rect(Screen.width * 0.35f, Screen.height * 0.1f, Screen.width * 0.3f, Screen.height * 0.1f), hitShown, style);
	}
}
