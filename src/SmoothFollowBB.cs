/*
 * Places a follow camera behind the Player-tagged object and lets the player cycle three views
 * with a touch button or the C key. Update turns the chosen view into target distance, height and
 * angle values and eases the lerp copies toward them. LateUpdate then places and rotates the
 * camera from those copies. Static flags switch behaviour from outside: tank swaps to fixed
 * ground-vehicle values and skips view cycling, changcamerastate, set by changestate, replaces the
 * follow with a view that slides out from the target, and show hides the camera button.
 */
using UnityEngine;

public class SmoothFollowBB : MonoBehaviour
{
    // The target we are following
    private Transform target;
    public Transform target2;

    // The distance in the x-z plane to the target
    private float distance = 30.0f;
    // the height we want the camera to be above the target
    private float height = 1.0f;

    public static float move;
    public static bool changcamerastate;
    public Texture2D camButtonT;
    Rect camRect, camRectP, camRectN;

    float dist, ht, angle;
    float lerpDist, lerpHeight, lerpAngle;

    int camPos;

    public Camera cockPitCamera;
    public GameObject cockPitTexture;
    public GameObject tilt, speed, throttle, speedNeedle;

    public static bool show = true;

    public static bool tank = false;

    void Awake()
    {
        camPos = 0;
        cockPitTexture.SetActive(false);
        // Awake needs an object tagged Player in the scene; target stays fixed from here on.
        target = GameObject.FindGameObjectWithTag("Player").transform;
        camButtonT = Resources.Load("CAMERA@", typeof(Texture2D)) as Texture2D;
    }

    void Start()
    {
        camRectN = new Rect(Screen.width * 0.1f, Screen.height * 0.02f, Screen.width * 0.05f, Screen.width * 0.04f);
        camRectP = new Rect(Screen.width * 0.1f, Screen.height * 0.005f, Screen.width * 0.0725f, Screen.width * 0.0625f);
        camRect = camRectN;

        // dist starts from the helicopter's current speed so the first frames ease from there
        // toward the view's distance.
        dist = HeliController.currentSpeed;
        ht = height;        //height 
        camPos = 0;
        angle = 6.0f;       //angle - the angle of the rotation of the camera w.r.t the player

        lerpDist = dist;
        tilt.SetActive(false);
        speed.SetActive(false);
        throttle.SetActive(false);
        speedNeedle.SetActive(false);

        lerpHeight = ht;
        lerpAngle = angle;
    }

    /// <summary>
    /// Runs after every Update, so the camera uses the target's final pose and this frame's eased
    /// values.
    /// </summary>
    void LateUpdate()
    {
        // Early out if we don't have a target
        if (!target)
            return;

        if (!changcamerastate)
        {

            // e.g. with lerpDist 15 and lerpHeight 2 the camera sits 15 units behind the target
            // along its forward axis and 2 above; the cockpit view's negative distance puts it 5
            // units ahead of the pivot instead.
            transform.position = target.position - target.forward * lerpDist + Vector3.up * lerpHeight;

            transform.LookAt(target);

            if (!tank)
            {
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x - lerpAngle, target.localEulerAngles.y, transform.localEulerAngles.z + lerpAngle);
            }
            else if (tank)
            {
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x + lerpAngle, target.localEulerAngles.y, transform.localEulerAngles.z);
            }
        }
        else if (changcamerastate && !tank)
        {
            // move eases toward 50 by fixedDeltaTime each frame, e.g. from 0 with a step of 0.02
            // it becomes 1, so the camera backs away along x and z by move / 5, up to 10 units.
            move = Mathf.Lerp(move, 50, Time.fixedDeltaTime);
            transform.position = new Vector3(target.position.x - move / 5, target.position.y, target.position.z + move / 5);
            transform.LookAt(target);
            transform.localEulerAngles = new Vector3(-(transform.localEulerAngles.x + (move / 5)), -(target.localEulerAngles.y + (move + 30)), transform.localEulerAngles.z - move);
        }
        else if (changcamerastate && tank)
        {
            move = Mathf.Lerp(move, 50, Time.fixedDeltaTime);
            transform.position = new Vector3(target.position.x - move / 5, target.position.y, target.position.z - move / 3);
            transform.LookAt(target2);
        }


    }

    public void changestate()
    {
        // No code here sets the flag back, so the camera stays in this mode.
        changcamerastate = true;
    }

    // Update is called once per frame

    void Update()
    {
        // In tank mode the view input is skipped and camPos stays at its last value.
        if (!tank)
        {
            foreach (Touch t in Input.touches)
            {
                Vector2 hitPos = new Vector2(t.position.x, Screen.height - t.position.y);

                if (camRect.Contains(hitPos))
                {
                    camRect = camRectP;

                    if (t.phase == TouchPhase.Ended)
                    {
                        camPos++;
                    }
                }
                else
                {
                    camRect = camRectN;
                }
            }

            if (Input.touchCount == 0)
            {
                camRect = camRectN;
            }

            if (Input.GetKeyDown(KeyCode.C))
                camPos++;

            if (camPos >= 3)
            {
                camPos = 0;
            }
        }

        switch (camPos)
        {

            case 0:
                if (tank)
                {
                    ht = 5;
                    angle = -10;
                    dist = 15;
                }
                else if (!tank)
                {
                    ht = 2;
                    angle = 0;
                    // The chase distance follows speed within 14 to 17, e.g. speed 20 gives 17 and
                    // speed 5 gives 14.
                    dist = Mathf.Clamp(HeliController.currentSpeed, 14, 17);
                }
                gameObject.GetComponent<Camera>().enabled = true;
                cockPitTexture.SetActive(false);
                tilt.SetActive(false);
                speed.SetActive(false);
                throttle.SetActive(false);
                speedNeedle.SetActive(false);
                break;

            case 1:
                ht = 0f;                //height is modified
                dist = -5;            //inside camera w.r.t player, negative distance - object inside player
                tilt.SetActive(true);
                speed.SetActive(true);
                throttle.SetActive(true);
                speedNeedle.SetActive(true);
                cockPitTexture.SetActive(true);
                angle = 0f;
                break;

            case 2:
                ht = 10;
                dist = 10;
                tilt.SetActive(false);
                speed.SetActive(false);
                throttle.SetActive(false);
                speedNeedle.SetActive(false);
                gameObject.GetComponent<Camera>().enabled = true;
                cockPitTexture.SetActive(false);
                angle = 0.5f;
                break;
        }

        // Each frame closes a share of the gap equal to twice the frame time, e.g. about 3% at 60
        // frames per second, so view changes ease in.
        lerpDist = Mathf.Lerp(lerpDist, dist, Time.deltaTime * 2);
        lerpHeight = Mathf.Lerp(lerpHeight, ht, Time.deltaTime * 2);
        if (!tank)
        {
            // For the helicopter the camera angle follows HeliController.angle, so the angle set
            // in the switch is used only in tank mode.
            lerpAngle = Mathf.Lerp(lerpAngle, HeliController.angle, Time.deltaTime * 2);
        }
        else if (tank)
        {
            lerpAngle = Mathf.Lerp(lerpAngle, angle, Time.deltaTime * 2);
        }
    }

    void OnGUI()
    {
        // The camera button is drawn only during normal play, never in tank mode.
        if (!Pause.paused && show && !GameManager.GameOver && !GameManager.LevelCleared && !tank)
            GUI.DrawTexture(camRect, camButtonT);

    }
}
