using UnityEngine;

public class Test : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Sets this renderer's material to white at 30% alpha every frame.
		GetComponent<Renderer>().material.color = new Color (1f, 1f, 1f, 0.3f);
	}
}
