/*
 * Builds each scene in code: Build calls Engine.Clear, sets the active scene name and index, then
 * hands off to one builder for each scene. The builders create objects with Make, attach game
 * components, add colliders with Sphere and set fields so the components can reach each other once
 * frames run. Player and ChaseCamera supply the helicopter and its chase camera to the heli and
 * race scenes. Each builder returns a closure that reads live fields and statics when it is
 * called, so one closure reports the state after any number of frames.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds each scene in code from the game's classes, with the fields set as the scene sets them.
/// Each builder returns the scene's status line.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Returns the status closure of the chosen scene. An unknown name throws, but only after
    /// Engine.Clear has run and activeName has been set to that name.
    /// </summary>
    public static Func<string> Build(string scene, string arg)
    {
        Engine.Clear();
        SceneManager.activeName = scene;
        // A numeric arg becomes both activeIndex and the heli level, so "3" gives 3. Any other
        // arg, including "head" or null, fails the parse and gives 0.
        SceneManager.activeIndex = int.TryParse(arg, out var level) ? level : 0;
        switch (scene)
        {
            case "title": return Title();
            case "loading": return Loading();
            case "heli": return Heli(level);
            case "race": return Race();
            // Hunt uses the raw arg instead of the level: only the exact string "head" chooses a
            // head shot.
            case "hunt": return Hunt(arg == "head");
            case "tank": return Tank();
            case "showroom": return Showroom();
        }
        throw new ArgumentException("no scene " + scene);
    }

    static Func<string> Title()
    {
        var title = Make("Title");
        title.AddComponent<AudioSource>();
        var tap = title.AddComponent<TapToContinue>();
        tap.tapBG = new Texture2D { name = "tapBG" };
        tap.style = new GUIStyle();
        tap.click = new AudioClip { name = "click", length = 0.5f };
        // Reports the global listener volume, not a field of the tap component.
        return () => $"volume {AudioListener.volume}";
    }

    static Func<string> Loading()
    {
        var loading = Make("Loading").AddComponent<LoadingScreenScript>();
        loading.missionObjective = new GUIStyle();
        loading.button = new GUIStyle();
        loading.loadingText = Make("Loading Text", active: false);
        // The loading text and all three guns start inactive. The status gives the index of the
        // first active gun, or -1 while none is active.
        loading.guns = new[] { Make("Gun0", active: false), Make("Gun1", active: false), Make("Gun2", active: false) };
        return () => $"gun shown {Array.FindIndex(loading.guns, g => g.activeSelf)}, loading text {loading.loadingText.activeSelf}";
    }

    // The helicopter starts at the origin facing +z; both landing points lie ahead of it.
    static Func<string> Heli(int level)
    {
        // Replaces the name Build set, so level 3 runs as "HeliScene_3" while activeIndex stays 3.
        SceneManager.activeName = "HeliScene_" + level;
        var player = Player();
        player.AddComponent<RadarSystem>();
        var camera = ChaseCamera();
        var pause = Make("Pause").AddComponent<Pause>();
        pause.heading = new GUIStyle();
        pause.button = new GUIStyle();
        // The pause menu and both dialogs start hidden, while bgBars and Patients start shown.
        pause.PauseMenu = Make("PauseMenu", active: false);
        pause.GameOverDialog = Make("GameOverDialog", active: false);
        pause.MissionCompdialog = Make("MissionCompDialog", active: false);
        pause.bgBars = Make("bgBars");
        pause.patients = Make("Patients");
        pause.click = new AudioClip { name = "click" };
        for (int i = 0; i < 2; i++)
        {
            // Landing points sit at z 60 and z 140, each a trigger sphere of radius 5. Only
            // LandingPoint2 has second set, and both share the one Pause.
            var point = Make("LandingPoint" + (i + 1), new Vector3(0, 0, 60 + 80 * i));
            Sphere(point, 5, true);
            var landing = point.AddComponent<LandingPoint>();
            landing.second = i == 1;
            landing.pause = pause;
        }
        // Mixes the static flags of Pause, the static speed of HeliController and the live state
        // of the patients, player and camera.
        return () => $"timeScale {Time.timeScale}, paused {Pause.paused}, game over {Pause.Gameover}, mission complete {Pause.MissionComplete}, "
            + $"patients {pause.patients.activeSelf}, speed {HeliController.currentSpeed:0.0}, player {player.transform.position}, " + CameraStatus(camera);
    }

    // The checkpoints lie along +z ahead of the player; the rival starts beside it and flies through them.
    static Func<string> Race()
    {
        var player = Player();
        player.AddComponent<CheckPoints>();
        player.AddComponent<Rigidbody>();
        // Here the radar goes on the camera object, not on the player as in the heli scene.
        ChaseCamera().gameObject.AddComponent<RadarSystem>();
        // The rival's path has five nodes: Start at x 10 beside the player, checkpoints at z 50,
        // 100 and 150, and LastPoint at z 200.
        var nodes = new Transform[5];
        nodes[0] = Make("Start", new Vector3(10, 0, 0)).transform;
        for (int i = 1; i <= 3; i++)
        {
            // Checkpoints carry the CheckPoint tag and are triggers of radius 5, so they don't
            // block the player.
            var checkPoint = Make("CheckPoint" + i, new Vector3(0, 0, 50 * i), "CheckPoint");
            Sphere(checkPoint, 5, true);
            nodes[i] = checkPoint.transform;
        }
        var lastPoint = Make("LastPoint", new Vector3(0, 0, 200));
        nodes[4] = lastPoint.transform;

        // The rival starts on node 0 and its spline gets all five nodes and a duration of 20.
        // RaceComplete holds the same LastPoint that the spline ends on.
        var rival = Make("Rival", nodes[0].position);
        rival.AddComponent<RaceComplete>().lastPoint = lastPoint;
        var spline = rival.AddComponent<SplineController>();
        spline.nodes = nodes;
        spline.duration = 20;
        rival.AddComponent<SplineInterpolator>();
        rival.AddComponent<Rigidbody>();
        Sphere(rival, 1);
        return () => $"player {player.transform.position}, rival {rival.transform.position}, checkpoints {CheckPoints.counterCheckPoints}, "
            + $"game over {GameManager.GameOver}, level cleared {GameManager.LevelCleared}";
    }

    // The animal stands 100 units ahead of the gun, its head and body as tagged child colliders.
    static Func<string> Hunt(bool headShot)
    {
        var animal = Make("Animal", new Vector3(0, 0, 100));
        var behavior = animal.AddComponent<AnimalBehavior>();
        // Exactly one of headShot and bodyShot is true.
        behavior.headShot = headShot;
        behavior.bodyShot = !headShot;
        behavior.style = new GUIStyle();
        // Head and body are placed at their world positions first, then parented to the animal.
        // The head, radius 0.5, sits above the body, radius 1.
        Sphere(Make("Head", new Vector3(0, 2, 101), "Head"), 0.5f).transform.parent = animal.transform;
        Sphere(Make("Body", new Vector3(0, 1, 100), "Body"), 1).transform.parent = animal.transform;
        Make("FPSCamera").AddComponent<Camera>();
        Make("GunView").AddComponent<Camera>();
        Make("GamePlay").AddComponent<GamePlayScript>();
        return () => $"timeScale {Time.timeScale:0.###}, level clear {GamePlayScript.levelClear}, game over {GamePlayScript.gameOver}";
    }

    // What the gun does: fires a bullet with its camera toward the part, with the ray's hit.
    public static void Shoot(string part)
    {
        // Needs a hunt scene first, since only Hunt makes objects tagged Head or Body.
        var target = GameObject.FindGameObjectWithTag(part).GetComponent<Collider>();
        var bullet = Make("Bullet");
        bullet.AddComponent<AudioSource>();
        var distance = Vector3.Distance(target.transform.position, bullet.transform.position);
        // The bullet starts at the origin, and its velocity is the direction to the target scaled
        // to length 300. For the body at (0, 1, 100) the distance is about 100.005, which gives
        // about (0, 3, 300).
        bullet.AddComponent<Rigidbody>().velocity = (target.transform.position - bullet.transform.position) * (300 / distance);
        var sniper = bullet.AddComponent<SniperBulletACam>();
        sniper.myCam = Make("BulletCamera");
        sniper.myCam.AddComponent<Camera>();
        // The camera is parented to the bullet so that it moves with it.
        sniper.myCam.transform.parent = bullet.transform;
        sniper.bloodEffect = Make("BloodEffect");
        sniper.hitFX = new AudioClip { name = "hit" };
        // The hit is built from the target's centre, the distance above and its collider, rather
        // than from a cast ray.
        sniper.SetTarget(new RaycastHit { point = target.transform.position, distance = distance, collider = target });
    }

    // The tank rolls along +z into the finish.
    static Func<string> Tank()
    {
        var tank = Make("Tank", tag: "Player");
        var handler = tank.AddComponent<Oncollision_Handler>();
        // The fade is a Menu on its own object with a fade texture, and the status reads its
        // isOpen.
        handler.fadin = Make("Fade").AddComponent<Menu>();
        handler.fadin.fadeTexture = new Texture2D { name = "fade" };
        // At a steady 10 units a second, the tank's radius-2 sphere meets the finish's radius-3
        // sphere when its centre reaches z 35, after 3.5 seconds.
        tank.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
        Sphere(tank, 2);
        Sphere(Make("Finish", new Vector3(0, 0, 40), "Finish"), 3);
        var camera = ChaseCamera();
        return () => $"tank {tank.transform.position}, fade open {handler.fadin.isOpen}, " + CameraStatus(camera);
    }

    static Func<string> Showroom()
    {
        var car = Make("Car");
        car.AddComponent<RotateCar>();
        var glow = Make("Glow").AddComponent<Renderer>();
        glow.gameObject.AddComponent<RotateGlow>();
        var test = Make("Test").AddComponent<Renderer>();
        test.gameObject.AddComponent<Test>();
        // Reads the live rotation, the glow material's _MainTex offset and the test material's
        // colour, so each value reflects the frames run since building.
        return () => $"car {car.transform.localEulerAngles}, glow offset {glow.material.GetTextureOffset("_MainTex")}, test color {test.material.color}";
    }

    static GameObject Player()
    {
        var player = Make("Player", tag: "Player");
        // The rotor animation sits on the player object itself.
        player.AddComponent<HeliController>().rotor = player.AddComponent<Animation>();
        // A solid sphere of radius 2, shared by the heli and race scenes.
        Sphere(player, 2);
        return player;
    }

    // The Main Camera with the chase camera and its cockpit objects.
    static SmoothFollowBB ChaseCamera()
    {
        var camera = Make("Main Camera");
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<SmoothFollowBB>();
        // The cockpit camera and each cockpit object live on their own objects, all active at
        // start.
        follow.cockPitCamera = Make("CockpitCamera").AddComponent<Camera>();
        follow.cockPitTexture = Make("CockpitTexture");
        follow.tilt = Make("Tilt");
        follow.speed = Make("Speed");
        follow.throttle = Make("Throttle");
        follow.speedNeedle = Make("SpeedNeedle");
        // target2 sits at z 60, level with the first landing point.
        follow.target2 = Make("Target2", new Vector3(0, 0, 60)).transform;
        return follow;
    }

    static string CameraStatus(SmoothFollowBB camera) => $"camera {camera.transform.position}, cockpit {camera.cockPitTexture.activeSelf}";

    /// <summary>
    /// Objects start at the origin and untagged unless given a position and tag. Passing active
    /// false is how menus and dialogs start hidden.
    /// </summary>
    static GameObject Make(string name, Vector3 position = default, string tag = "Untagged", bool active = true)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = position;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Returns the collider so that callers can chain to its transform, as Hunt does.
    /// </summary>
    static Collider Sphere(GameObject o, float radius, bool trigger = false)
    {
        var collider = o.AddComponent<Collider>();
        collider.radius = radius;
        collider.isTrigger = trigger;
        return collider;
    }
}
