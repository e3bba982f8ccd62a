/*
 * Runs the in-level pause, game-over and mission-complete overlays and the HUD pause button. Start
 * resets the three static flags, which other scripts read. pause and unpause freeze or resume
 * time, the player's RadarSystem and HeliController, and the audio listener. GameOver and
 * Missioncomplete lock their overlay by setting paused along with their own flag, after which
 * pause and unpause change nothing. OnGUI picks the overlay from those flags, and its buttons call
 * Restart, Menu, next or unpause.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{
    /// <summary>
    /// paused is true while any overlay is shown, and it hides the HUD pause button.
    /// </summary>
    public static bool paused, Gameover, MissionComplete;	// bool to store the pause state

    Texture2D panel, pauseT;

    public GUIStyle heading, button;
    public GameObject PauseMenu, GameOverDialog, MissionCompdialog;	// dialog box 
    public GameObject bgBars;
    public GameObject patients;

    public AudioClip click;

    Rect pauseRect, pauseRectN, pauseRectP;

    void Awake()
    {
        // Button skins and the panel and pause textures are loaded from a Resources folder by
        // name, so those asset names must exist there.
        button.normal.background = Resources.Load("emt@", typeof(Texture2D)) as Texture2D;
        button.hover.background = Resources.Load("emt hor@", typeof(Texture2D)) as Texture2D;

        panel = Resources.Load("box@", typeof(Texture2D)) as Texture2D;
        pauseT = Resources.Load("PAUSE@", typeof(Texture2D)) as Texture2D;
    }

    void Start()
    {
        if (!patients.activeInHierarchy)
            patients.SetActive(true);

        // Font sizes scale with screen width, e.g. 1000 pixels gives headings 60 and buttons 35.
        heading.fontSize = Screen.width * 60 / 1000;
        button.fontSize = Screen.width * 35 / 1000;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Static fields keep their values across scene loads, so each level resets them here.
        paused = false;
        Gameover = false;
        MissionComplete = false;
        // Both button rects are square in screen-width units, e.g. on a 1000-pixel-wide screen the
        // normal button is 100 pixels and the pressed one 120.
        pauseRectN = new Rect(Screen.width * 0.05f, Screen.height * 0.025f, Screen.width * 0.1f, Screen.width * 0.1f);
        pauseRectP = new Rect(Screen.width * 0.04f, Screen.height * 0.04f, Screen.width * 0.12f, Screen.width * 0.12f);
        pauseRect = pauseRectN;

        // A saved "Sound" of "FALSE" mutes all audio for this scene; any other value, including
        // none, plays at full volume.
        if (PlayerPrefs.GetString("Sound") == "FALSE")
        {
            AudioListener.volume = 0;
        }
        else
            AudioListener.volume = 1;
    }

    // Update is called once per frame
    void Update()
    {
        // Start makes the patients object active; once the first landing point is reached it is
        // hidden for the rest of the scene.
        if (patients.activeInHierarchy && LandingPoint.reachedFirstLP)
            patients.SetActive(false);


        if (Input.GetKeyDown(KeyCode.Escape))
        {

            if (paused)
            {
                unpause();
            }
            else if (!paused)
            {
                pause();

            }
        }

        foreach (Touch t in Input.touches)
        {
            // Touch positions have their origin at the bottom left while GUI rects use the top
            // left, so y is flipped before the hit test.
            Vector2 hitPos = new Vector2(t.position.x, Screen.height - t.position.y);

            // The button grows while a finger is over it and toggles pause when that finger lifts
            // inside it; with several touches the last one decides the drawn size.
            if (pauseRect.Contains(hitPos))
            {
                pauseRect = pauseRectP;

                if (t.phase == TouchPhase.Ended)
                {
                    if (!paused)
                    {
                        pause();
                    }
                    else
                        unpause();
                }
            }
            else
            {
                pauseRect = pauseRectN;
            }
        }

        // With no touches the loop above does not run, so the size is reset here.
        if (Input.touchCount == 0)
        {
            pauseRect = pauseRectN;
        }
    }

    public void pause()
    {
        // The "Pause" preference and the click are written and played on every call, even when an
        // overlay makes the block below skip.
        PlayerPrefs.SetInt("Pause", 1);
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }

        if (!Gameover && !MissionComplete)
        {
            // timeScale 0 stops physics and scaled timers, and disabling the player's RadarSystem
            // and HeliController stops their per-frame updates.
            Time.timeScale = 0;
            paused = true;

            if (GameObject.FindGameObjectWithTag("Player"))
            {
                GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem>().enabled = false;
                GameObject.FindGameObjectWithTag("Player").GetComponent<HeliController>().enabled = false;
            }
            bgBars.SetActive(false);

            AudioListener.pause = true;

            PauseMenu.SetActive(true);
        }

    }

    public void unpause()
    {

        if (!Gameover && !MissionComplete)
        {
            // Restores what pause changed; the guard means that after GameOver or Missioncomplete
            // this does nothing, so those overlays stay up.
            Time.timeScale = 1;

            if (GameObject.FindGameObjectWithTag("Player"))
            {
                GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem>().enabled = true;
                GameObject.FindGameObjectWithTag("Player").GetComponent<HeliController>().enabled = true;
            }

            AudioListener.pause = false;

            paused = false;
            PauseMenu.SetActive(false);
            bgBars.SetActive(true);
        }
    }

    public void Resume()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }

        unpause();
    }

    public void Menu()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }

        unpause();
        // unpause runs first so that timeScale 0 and a paused listener, which both carry over
        // scene loads, are not left set for the menu.
        Application.LoadLevel("HeliMainMenu");
    }

    public void Restart()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }
        unpause();
        Application.LoadLevel(Application.loadedLevel);
    }

    public void next()
    {
        unpause();
        // Loads the next build index, so levels must sit in order in the build settings.
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    public void GameOver()
    {
        // Ignored once the game is over or after the second landing point is reached.
        if (!Gameover && !LandingPoint.reachedSecondLP)
        {
            GameOverDialog.SetActive(true);

            if (!Gameover)
                PlayerPrefs.SetInt("GameOver", 1);

            Gameover = true;

            if (GameObject.FindGameObjectWithTag("Player"))
            {
                GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem>().enabled = false;
                GameObject.FindGameObjectWithTag("Player").GetComponent<HeliController>().enabled = false;
                GameObject.FindGameObjectWithTag("Player").GetComponent<HeliController>().StopAnimation();
            }

            bgBars.SetActive(false);
            paused = true;
        }
    }

    /// <summary>
    /// Runs only when no overlay is up. Setting paused at the end makes a second call do nothing.
    /// timeScale is forced to 1 in case slow motion was active.
    /// </summary>
    public void Missioncomplete()
    {
        if (!paused && !Gameover)
        {
            Time.timeScale = 1;

            MissionCompdialog.SetActive(true);

            if (!MissionComplete)
                PlayerPrefs.SetInt("LevelClear", 1);

            MissionComplete = true;

            if (GameObject.FindGameObjectWithTag("Player"))
            {
                GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem>().enabled = false;
                GameObject.FindGameObjectWithTag("Player").GetComponent<HeliController>().enabled = false;
                GameObject.FindGameObjectWithTag("Player").GetComponent<HeliController>().StopAnimation();
            }

            // Unlocks the level after the current one by scene name, e.g. HeliScene_3 sets
            // UnlockedLevel4 to "TRUE"; other scene names unlock nothing.
            for (int i = 1; i <= 10; i++)
            {
                if (Application.loadedLevelName == "HeliScene_" + i)
                {
                    PlayerPrefs.SetString("UnlockedLevel" + (i + 1), "TRUE");
                }
            }
            bgBars.SetActive(false);
            paused = true;
        }
    }

    void OnGUI()
    {
        if (paused)
        {
            // The full-screen panel goes under every overlay; MissionComplete is checked before
            // Gameover, and the plain pause menu shows only when neither is set.
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), panel);

            if (MissionComplete)
            {
                // HeliScene_10 counts as the last level: it shows a different heading and no NEXT
                // button.
                if (Application.loadedLevelName != "HeliScene_10")
                {
                    GUI.Label(new Rect(Screen.width * 0.245f, Screen.height * 0.025f, Screen.width * 0.5f, Screen.height * 0.5f), "MISSION COMPLETE", heading);
                }
                else
                {
                    GUI.Label(new Rect(Screen.width * 0.245f, Screen.height * 0.025f, Screen.width * 0.5f, Screen.height * 0.5f), "GAME COMPLETE", heading);
                }

                if (Application.loadedLevelName != "HeliScene_10")
                {
                    if (GUI.Button(new Rect(Screen.width * 0.2875f, Screen.height * 0.325f, Screen.width * 0.4f, Screen.height * 0.1f), "NEXT", button))
                    {
                        next();
                    }
                }

                if (GUI.Button(new Rect(Screen.width * 0.2875f, Screen.height * 0.475f, Screen.width * 0.4f, Screen.height * 0.1f), "RESTART", button))
                {
                    Restart();
                }
                if (GUI.Button(new Rect(Screen.width * 0.2875f, Screen.height * 0.625f, Screen.width * 0.4f, Screen.height * 0.1f), "MENU", button))
                {
                    Menu();
                }
            }

            else if (Gameover)
            {
                GUI.Label(new Rect(Screen.width * 0.245f, Screen.height * 0.025f, Screen.width * 0.5f, Screen.height * 0.5f), "GAME OVER", heading);

                if (GUI.Button(new Rect(Screen.width * 0.2875f, Screen.height * 0.4f, Screen.width * 0.4f, Screen.height * 0.1f), "RESTART", button))
                {
                    Restart();
                }
                if (GUI.Button(new Rect(Screen.width * 0.2875f, Screen.height * 0.55f, Screen.width * 0.4f, Screen.height * 0.1f), "MENU", button))
                {
                    Menu();
                }
            }

            else
            {
                GUI.Label(new Rect(Screen.width * 0.245f, Screen.height * 0.025f, Screen.width * 0.5f, Screen.height * 0.5f), "GAME PAUSED", heading);


                if (GUI.Button(new Rect(Screen.width * 0.2875f, Screen.height * 0.325f, Screen.width * 0.4f, Screen.height * 0.1f), "RESUME", button))
                {
                    unpause();
                }
                if (GUI.Button(new Rect(Screen.width * 0.2875f, Screen.height * 0.475f, Screen.width * 0.4f, Screen.height * 0.1f), "RESTART", button))
                {
                    Restart();
                }
                if (GUI.Button(new Rect(Screen.width * 0.2875f, Screen.height * 0.625f, Screen.width * 0.4f, Screen.height * 0.1f), "MENU", button))
                {
                    Menu();
                }
            }
        }

        else
        {
            //pause button in the hud 
            GUI.DrawTexture(pauseRect, pauseT);
        }

    }
}
