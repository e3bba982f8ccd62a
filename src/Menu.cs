using UnityEngine;

// Fades the screen out over about a second once opened.
public class Menu : MonoBehaviour
{
	public bool isOpen;
	public Texture2D fadeTexture;
	float alpha;

	void OnGUI(){
		if (!isOpen)
			return;
		alpha = Mathf.Clamp(alpha + Time.deltaTime, 0, 1);
		GUI.color = new Color(0, 0, 0, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
	}
}
