/*
 * Shows a loading screen between levels that may first suggest a gun for the coming hunt. Start
 * uses the level index and the saved "Gun" preference to either load at once or show one gun and
 * wait. OnGUI draws either the mission objective or the choice buttons, and a button sets load.
 * Update then shows the loading text, hides the guns and, after three seconds, loads the next
 * level index.
 */
using UnityEngine;

public class LoadingScreenScript : MonoBehaviour
{

    public GUIStyle missionObjective;
    public GUIStyle button;
    public GameObject loadingText;
    public GameObject[] guns;

    bool load;
    bool loadStarted;
    bool startTimer;

    int gunIndex;
    float timer;

    void Start()
    {
        Time.timeScale = 1;
        // Integer math scales the font with screen width: 1280 pixels wide gives 1280 * 20 / 1000
        // = 25.
        button.fontSize = Screen.width * 20 / 1000;

        gunIndex = 0;
        timer = 0;
        load = false;
        loadStarted = false;
        startTimer = false;

        if (Application.loadedLevel == 1)
            PlayerPrefs.SetString("MissionObjective", string.Empty);

        missionObjective.fontSize = Screen.width * 40 / 1000;


        // Levels 9 to 15 accept gun 1 or 2 and otherwise suggest gun 1; levels from 17 accept only
        // gun 2 and otherwise suggest it; any other level loads directly. These branches need guns
        // to have at least three entries.
        if (Application.loadedLevel >= 9 && Application.loadedLevel <= 15)
        {
            if (PlayerPrefs.GetInt("Gun") == 1 || PlayerPrefs.GetInt("Gun") == 2)
            {
                load = true;
            }

            else
            {
                guns[1].SetActive(true);
                gunIndex = 1;
            }
        }

        else if (Application.loadedLevel >= 17)
        {
            if (PlayerPrefs.GetInt("Gun") == 2)
            {
                load = true;
            }

            else
            {
                guns[2].SetActive(true);
                gunIndex = 2;
            }
        }

        else
        {
            load = true;
        }
    }


    void Update()
    {
        if (load && !loadStarted)
        {
            loadStarted = true;
            loadingText.SetActive(true);

            for (int i = 0; i < guns.Length; i++)
            {
                guns[i].SetActive(false);
            }
            startTimer = true;
        }

        if (startTimer)
        {
            timer += Time.deltaTime;
            // Start set timeScale to 1, so this waits three seconds of normal time.
            if (timer >= 3)
            {
                startTimer = false;
                LoadNext();
            }
        }
    }

    void LoadNext()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    void OnGUI()
    {
        if (load)
        {
            GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.575f, Screen.width * 0.5f, Screen.height * 0.2f), PlayerPrefs.GetString("MissionObjective"), missionObjective);
        }

        else
        {
            GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.1f, Screen.width * 0.5f, Screen.height * 0.2f), "The Recommended Gun For this Hunt is", missionObjective);
            if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.75f, Screen.width * 0.3f, Screen.height * 0.1f), "CHOOSE", button))
            {
                load = true;
                // Saves the shown gun's index, which Start reads on later loading screens.
                PlayerPrefs.SetInt("Gun", gunIndex);
            }
            else if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.875f, Screen.width * 0.3f, Screen.height * 0.1f), "CONTINUE WITH CURRENT GUN", button))
            {
                load = true;
            }
        }
    }
}
