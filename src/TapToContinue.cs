/*
 * Shows a title screen with a pulsing "TAP TO CONTINUE" label and loads scene index 1 after a key
 * press or tap.
 */
using UnityEngine;


public class TapToContinue : MonoBehaviour
{

    public Texture2D tapBG;
    public GUIStyle style;

    public AudioClip click;

    float val;
    bool positive;

    void Start()
    {
        if (PlayerPrefs.GetString("Sound") == "FALSE")
        {
            AudioListener.volume = 0;
        }
        else
            AudioListener.volume = 1;
        val = 1f;
        positive = false;
        style.fontSize = Screen.width * 75 / 1000;
    }

    void Update()
    {
        // Any key or tap loads scene 1 once the click has played; loading unloads its audio source.
        if (Input.anyKeyDown && !IsInvoking("LoadNext"))
        {
            GetComponent<AudioSource>().PlayOneShot(click);
            Invoke("LoadNext", click.length);
        }
        //transition fade

        if (positive)
        {
            // Lerping toward 1.2 and -0.2 instead of 1 and 0 lets val actually reach the limits
            // that flip direction; the 0.02 step is per frame, so the pulse speed depends on frame
            // rate.
            val = Mathf.Lerp(val, 1.2f, 0.02f);
            if (val >= 1)
                positive = false;
        }

        else
        {
            val = Mathf.Lerp(val, -0.2f, 0.02f);

            if (val <= 0)
                positive = true;
        }
    }

    void LoadNext()
    {
        Application.LoadLevel(1);
    }

    void OnGUI()
    {
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tapBG);
        // The alpha from val fades only what is drawn after it, here the label.
        GUI.color = new Color(1f, 1f, 1f, val);
        GUI.Label(new Rect(Screen.width * 0.02f, Screen.height * 0.1f, Screen.width * 0.6f, Screen.height * 0.3f), "TAP TO CONTINUE", style);
    }

}
