/*
 * Touching a Finish-tagged object opens the fade menu, destroys that object, and one second later
 * starts loading the animation scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Oncollision_Handler: MonoBehaviour
{
	public GameObject extend_btn,plane;
	public Menu fadin;
	// Use this for initialization
	void Start ()
	{
		SmoothFollowBB.tank=true;
		PlayerPrefs.SetFloat("totalamount",100);
	}

	void OnCollisionEnter(Collision other){
		if (other.gameObject.tag == "Finish") {
			fadin.isOpen = true;
				// Invoke finds levelload by its name string, so renaming the method stops the
				// scene load without an error.
				Invoke ("levelload",1);
				Destroy (other.gameObject);
		} 
	}
	void levelload(){
		Application.LoadLevelAsync("animation");
	}
}
