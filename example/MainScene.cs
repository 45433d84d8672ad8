/*
 * Assembles the playable scene in code. Build creates each object with Make, adds colliders
 * through Circle and Box, and wires the scripts' fields to each other and to prefabs. The camera
 * object comes first because it holds the shared scripts that other code reaches through
 * Camera.main. The later sections then fill in fields on the components it already has. The prefab
 * helpers at the end each return the component that their owner's field expects: the Rigidbody2D
 * of a projectile or prop, or the root GameObject of a turret.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds MainScene in code from the game's scripts, as the engine would load it from the scene file:
/// what the scripts look for, with plain sizes, speeds, health and damage.
/// </summary>
public static class MainScene
{
    /// <summary>
    /// Program.Main calls this ahead of Application.LoadLevel with the same scene name.
    /// </summary>
    public static void Register() => Engine.RegisterScene(GameConstants.mainSceneName, Build);

    /// <summary>
    /// The coordinates are set with z fixed at 0 before any parent is assigned. Children in Build
    /// are given the same coordinates as the object they sit on, such as the overheat overlay at
    /// (10, -3.5). The tag defaults to Untagged, which Program.Look skips.
    /// </summary>
    static GameObject Make(string name, float x, float y, Transform parent = null, string tag = "Untagged")
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.position = new Vector3(x, y, 0);
        if (parent != null)
            go.transform.parent = parent;
        return go;
    }

    /// <summary>
    /// The tag set here is the one that tag checks compare, such as AddTurrets testing a hit
    /// collider's tag.
    /// </summary>
    static GameObject Prefab(string name, string tag = "Untagged")
    {
        GameObject prefab = Engine.Prefab(name);
        prefab.tag = tag;
        return prefab;
    }

    /// <summary>
    /// Adds the circle collider first and the script T second, and returns T so the caller can set
    /// its fields. For example, the radius is 0.6 for a spawned alien and 0.8 for the intro alien.
    /// </summary>
    static T Circle<T>(GameObject go, float radius) where T : Component, new()
    {
        go.AddComponent<CircleCollider2D>().radius = radius;
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Returns the collider rather than the object, so callers chain .gameObject to add a script to
    /// the same object, as the edges do.
    /// </summary>
    static BoxCollider2D Box(GameObject go, float width, float height)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        return box;
    }

    static void Build()
    {
        // the main camera and the scripts that the others look up on it
        GameObject cameraObject = Make("Main Camera", 0, 0, null, "MainCamera");
        // Camera.main finds the object tagged MainCamera and takes its Camera. Both that tag and
        // this component are therefore needed for lookups such as Alien's
        // GetComponent<AudioHandler>() and Program.Press finding MainMenu and AddTurrets here.
        cameraObject.AddComponent<Camera>();
        cameraObject.AddComponent<Settings>().UsingTouchScreens = true;
        cameraObject.AddComponent<TimeHandler>();
        cameraObject.AddComponent<AudioHandler>();
        cameraObject.AddComponent<SocialFeatures>();
        MainMenu mainMenu = cameraObject.AddComponent<MainMenu>();
        AddTurrets addTurrets = cameraObject.AddComponent<AddTurrets>();
        AlienSpawner alienSpawner = cameraObject.AddComponent<AlienSpawner>();
        DynamicSpawner dynamicSpawner = cameraObject.AddComponent<DynamicSpawner>();
        // Starts disabled, so it spawns nothing until something enables it.
        dynamicSpawner.enabled = false;
        dynamicSpawner.amountToSpawn = 1;
        dynamicSpawner.timeInSeconds = 3;
        IntroHandler introHandler = cameraObject.AddComponent<IntroHandler>();
        DamageTracker damageTracker = cameraObject.AddComponent<DamageTracker>();

        // the cannon at the right end, its heat bar, and the base that the aliens must not reach
        GameObject cannonObject = Make("Cannon", 10, -2);
        cannonObject.AddComponent<Animator>();
        Cannon cannon = cannonObject.AddComponent<Cannon>();
        cannon.shootType = Gun.ShootType.OnFireSemiAuto;
        cannon.distanceFromCenter = 1.5f;
        cannon.speed = 20;
        cannon.bullet = CannonBallPrefab();
        cannon.smokeParticle = SmokePrefab();
        // One gun, one name for it, and an empty weapons array rather than null.
        damageTracker.guns = new Gun[] { cannon };
        damageTracker.weapons = new Weapon[0];
        damageTracker.weaponName = new string[] { "Cannon" };
        damageTracker.saveFileAt = 3;

        GameObject bar = Make("OverheatBar", 10, -3.5f);
        OverHeating overHeating = bar.AddComponent<OverHeating>();
        overHeating.overHeatingBar = bar.AddComponent<SpriteRenderer>();
        overHeating.overheatingOverlay = Make("OverheatOverlay", 10, -3.5f, bar.transform).AddComponent<SpriteRenderer>();
        // The bar and the cannon point at each other. The bar gets the cannon and its object here,
        // and the cannon gets the bar three lines below.
        overHeating.cannon = cannon;
        overHeating.cannonObject = cannonObject;
        overHeating.maxOvertime = 4.5f;
        cannon.overheating = overHeating;

        GameObject baseObject = Make("Base", 11.5f, 0);
        // A 3 by 16 box centred at (11.5, 0) covers x 10 to 13 and y -8 to 8, standing behind the
        // cannon at x 10.
        Box(baseObject, 3, 16);
        // GameOver is given the AdScript on the same object.
        baseObject.AddComponent<GameOver>().adScript = baseObject.AddComponent<AdScript>();

        // the danger zone, its markers between the spawn line and the base
        GameObject dangerZone = Make("DangerZone", -2, 0, null, "DangerZone");
        // The DangerZone tag is how Alien.Die finds this object to report the x where an alien was
        // killed. The intro handler is given this Animator below.
        dangerZone.AddComponent<Animator>();
        DangerZoneMeasurement measurement = dangerZone.AddComponent<DangerZoneMeasurement>();
        // Four markers at x -8, -2, 4 and 8 split the stretch into spans of 6, 6 and 4.
        measurement.start = Make("ZoneStart", -8, 0, dangerZone.transform).transform;
        measurement.middleStart = Make("ZoneMiddleStart", -2, 0, dangerZone.transform).transform;
        measurement.middleStop = Make("ZoneMiddleStop", 4, 0, dangerZone.transform).transform;
        measurement.stop = Make("ZoneStop", 8, 0, dangerZone.transform).transform;
        introHandler.dangerZoneAnimator = dangerZone.GetComponent<Animator>();

        // the edges of the play area
        Box(Make("LeftEdge", -18, 0), 1, 40).gameObject.AddComponent<Boundry>();
        // Each edge is a 1-thick box 40 long, so their inner faces bound x -17.5 to 14.5 and y
        // -9.5 to 9.5. For example, the left edge at -18 covers -18.5 to -17.5.
        Box(Make("RightEdge", 15, 0), 1, 40).gameObject.AddComponent<Boundry>();
        Box(Make("TopEdge", 0, 10), 40, 1).gameObject.AddComponent<Boundry>();
        Box(Make("BottomEdge", 0, -10), 40, 1).gameObject.AddComponent<Boundry>();

        // the intro alien waiting in front of the cannon
        GameObject introObject = Make("IntroAlien", 4, -2, null, "Alien");
        // Tagged Alien like the spawned aliens, matching the Alien entry in the shots'
        // objectsToHit lists.
        introObject.AddComponent<Rigidbody2D>();
        IntroAlien introAlien = Circle<IntroAlien>(introObject, 0.8f);
        introAlien.health = 1;
        // Placed 1.5 above the intro alien at (4, -2), but not as its child.
        introAlien.alienTapHere = Make("TapHere", 4, -0.5f);

        // the turret bases and the panel that places turrets on them
        Box(Make("Base1", 7, 5, null, "TurretBase1"), 1.5f, 1.5f);
        // Each base is a 1.5 square whose tag starts with TurretBase, as AddTurrets' tap raycast
        // requires. For example, Base1 at (7, 5) takes taps with x 6.25 to 7.75 and y 4.25 to
        // 5.75.
        Box(Make("Base2", 7, 3, null, "TurretBase2"), 1.5f, 1.5f);
        Box(Make("Base3", 7, -4.5f, null, "TurretBase3"), 1.5f, 1.5f);
        Box(Make("Base4", 7, -6.5f, null, "TurretBase4"), 1.5f, 1.5f);
        // AddTurrets finds this object by the panel tag and plays ShowTurretPanel and
        // HideTurretPanel on this Animator, so both are needed.
        Make("TurretPanel", 0, -8, null, "panel").AddComponent<Animator>();
        // The order sets the numbers that AddTurret uses, since it places turrets[turretNumber -
        // 1]. turret1 is the tracking gun, turret2 the rocket gun, turret3 the laser and turret4
        // the swarm launcher.
        addTurrets.turrets = new GameObject[] { TrackingGunPrefab(), RocketGunPrefab(), LaserPrefab(), SwarmLauncherPrefab() };

        // the aliens that the spawner sends in from the left
        alienSpawner.alien = AlienPrefab();
        // Spawn height runs from y -4 to 4, well inside the edges at ±9.5.
        alienSpawner.minSpawnPosY = -4;
        alienSpawner.maxSpawnPosY = 4;
        alienSpawner.minSpeed = 0.6f;
        alienSpawner.maxSpeed = 1;

        // UI
        GameObject scoreCanvas = Make("ScoreCanvas", 0, 8);
        Score score = scoreCanvas.AddComponent<Score>();
        score.scoreText = Make("ScoreText", 0, 8, scoreCanvas.transform).AddComponent<Text>();
        score.scoreShadowText = Make("ScoreShadow", 0, 8, scoreCanvas.transform).AddComponent<Text>();
        scoreCanvas.SetActive(false);
        introHandler.scoreCanvas = scoreCanvas;

        // Placed at y 20, outside the area bounded by the edges, with both menu score texts as its
        // children.
        mainMenu.menu = Make("Menu", 0, 20);
        mainMenu.menu.AddComponent<Animator>();
        mainMenu.scoreText = Make("MenuScore", 0, 20, mainMenu.menu.transform).AddComponent<Text>();
        mainMenu.scoreShadowText = Make("MenuScoreShadow", 0, 20, mainMenu.menu.transform).AddComponent<Text>();
        mainMenu.shadeOnFail = Make("FailShade", 0, 0);
        mainMenu.shadeOnFail.SetActive(false);

        GameObject pauseButton = Make("PauseButton", -9, 8);
        Pausing pausing = pauseButton.AddComponent<Pausing>();
        pauseButton.AddComponent<Animator>().AddEvent("paused", pausing, "PauseActual");

        GameObject tutorial = Make("Tutorial", 0, 0);
        ShowTutorialScreen showTutorial = tutorial.AddComponent<ShowTutorialScreen>();
        showTutorial.tutorialScreen = Make("TutorialScreen", 0, 0, tutorial.transform);
        // The Tutorial object itself stays active, because Program.Find only finds active objects.
        // Only its screen child starts hidden.
        showTutorial.tutorialScreen.SetActive(false);
        showTutorial.pauseButton = pauseButton;
        introHandler.tutorialQuestion = Make("TutorialQuestion", 9, 8);

        // scenery
        Make("Ocean", 0, -8).AddComponent<Ocean>();
        // Four Wave-tagged objects step down 0.3 each below the ocean at y -8: -8.3, -8.6, -8.9
        // and -9.2.
        for (int i = 1; i <= 4; i++)
            Make("Wave" + i, 0, -8 - i * 0.3f, null, "Wave");

        GameObject sunObject = Make("Sun", -10, 7);
        Sun sun = sunObject.AddComponent<Sun>();
        sun.sunSpeed = 10;
        sun.growAmount = 0.005f;
        // All four sections are made at the sun's own position (-10, 7) as its children.
        sun.sunSections = new GameObject[4];
        for (int i = 0; i < 4; i++)
            sun.sunSections[i] = Make("SunSection" + (i + 1), -10, 7, sunObject.transform);

        PropSpawner propSpawner = Make("PropSpawner", 0, 0).AddComponent<PropSpawner>();
        propSpawner.props = new Rigidbody2D[] { PropPrefab("Cloud"), PropPrefab("Bird") };
        // With min and max x both -16, the x range is a single point, just inside the left edge's
        // inner face at -17.5.
        propSpawner.minSpawnPosX = propSpawner.maxSpawnPosX = -16;
        propSpawner.minSpawnPosY = 6;
        propSpawner.maxSpawnPosY = 8;
        propSpawner.minTimeBetweenSpawns = 4;
        propSpawner.maxTimeBetweenSpawns = 8;
        propSpawner.minSpeed = 3;
        propSpawner.maxSpeed = 5;

        GameObject islands = Make("Islands", 0, -7);
        RandomIslandSelector islandSelector = islands.AddComponent<RandomIslandSelector>();
        // Islands and sprites are filled in one loop, so index i of each is the same island. x =
        // -4 + 4i gives -4, 0 and 4.
        islandSelector.islands = new GameObject[3];
        RandomSpriteShade shade = islands.AddComponent<RandomSpriteShade>();
        shade.sprites = new SpriteRenderer[3];
        for (int i = 0; i < 3; i++)
        {
            islandSelector.islands[i] = Make("Island" + (i + 1), -4 + i * 4, -7, islands.transform);
            shade.sprites[i] = islandSelector.islands[i].AddComponent<SpriteRenderer>();
        }
        // Every colour channel ranges from 0.7 to 1.
        shade.minRed = shade.minGreen = shade.minBlue = 0.7f;
        shade.maxRed = shade.maxGreen = shade.maxBlue = 1;
    }

    /// <summary>
    /// Returns the body because AlienSpawner.alien is a Rigidbody2D.
    /// </summary>
    static Rigidbody2D AlienPrefab()
    {
        GameObject prefab = Prefab("Alien", "Alien");
        Rigidbody2D body = prefab.AddComponent<Rigidbody2D>();
        Alien alien = Circle<Alien>(prefab, 0.6f);
        alien.health = 1;
        alien.pointsForKilling = 100;
        Animator animator = prefab.AddComponent<Animator>();
        // The frame setter drives the same Animator that the colour event is registered on, for
        // the walk animation.
        AnimationFrameSetter frameSetter = prefab.AddComponent<AnimationFrameSetter>();
        frameSetter.animator = animator;
        frameSetter.animationName = "walk";
        frameSetter.maxFrame = 1;
        RandomColorSetter colorSetter = prefab.AddComponent<RandomColorSetter>();
        colorSetter.spriteRenderer = prefab.AddComponent<SpriteRenderer>();
        colorSetter.possibleColors = new Color[] { new Color(0.4f, 1, 0.4f), new Color(1, 0.5f, 1), new Color(0.5f, 0.8f, 1) };
        // Each time the walk state plays, the Animator calls setColors on the colour setter, which
        // holds the three colours above.
        animator.AddEvent("walk", colorSetter, "setColors");
        return body;
    }

    static GameObject ExplosionPrefab(string name)
    {
        GameObject prefab = Prefab(name, "Explosion");
        prefab.AddComponent<Explosion>().killIn = 1;
        return prefab;
    }

    static Rigidbody2D CannonBallPrefab()
    {
        // Returns the body for Cannon.bullet. The Bullet script hits objects tagged Alien for 1
        // damage with BallExplosion, and the CannonBall script is added after it.
        GameObject prefab = Prefab("CannonBall", "CannonBall");
        Rigidbody2D body = prefab.AddComponent<Rigidbody2D>();
        Bullet bullet = Circle<Bullet>(prefab, 0.3f);
        bullet.objectsToHit = new string[] { "Alien" };
        bullet.damageInflicted = 1;
        bullet.explosion = ExplosionPrefab("BallExplosion");
        prefab.AddComponent<CannonBall>();
        return body;
    }

    static GameObject SmokePrefab()
    {
        GameObject prefab = Prefab("Smoke", "Smoke");
        prefab.AddComponent<ParticleSystem>();
        prefab.AddComponent<Renderer>();
        // Uses the same Explosion script with killIn 1 as the explosion prefabs.
        prefab.AddComponent<SetParticleSortingLayer>().sortingLayerName = "Smoke";
        prefab.AddComponent<Explosion>().killIn = 1;
        return prefab;
    }

    static Rigidbody2D PropPrefab(string name)
    {
        // Props carry no script of their own, only a body and a 0.5 collider.
        GameObject prefab = Prefab(name, "Prop");
        Rigidbody2D body = prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<CircleCollider2D>().radius = 0.5f;
        return body;
    }

    /// <summary>
    /// Shared by the gun bullet and the rocket. The explosion can be null, as for GunBullet, while
    /// Rocket passes its explosion prefab.
    /// </summary>
    static Rigidbody2D ShotPrefab(string name, float radius, float damage, GameObject explosion)
    {
        GameObject prefab = Prefab(name, "Shot");
        Rigidbody2D body = prefab.AddComponent<Rigidbody2D>();
        Bullet bullet = Circle<Bullet>(prefab, radius);
        bullet.objectsToHit = new string[] { "Alien" };
        bullet.damageInflicted = damage;
        bullet.explosion = explosion;
        return body;
    }

    static GameObject Turret(string name)
    {
        GameObject prefab = Prefab(name, "Turret");
        // Each turret gets a barrel child at (0, 0), named after it (for example LaserBarrel),
        // which AngleTracking is given.
        prefab.AddComponent<AngleTracking>().objectToChangeAngle = Make(name + "Barrel", 0, 0, prefab.transform);
        return prefab;
    }

    /// <summary>
    /// Sets the defaults for both tracking guns: speed 15, 0.5 between shots, 2 to reload and 5 per
    /// clip. The rocket gun overrides speed and delay afterwards, so overrides must follow this
    /// call.
    /// </summary>
    static TrackingGun AddGun(GameObject prefab, Rigidbody2D shot)
    {
        TrackingGun gun = prefab.AddComponent<TrackingGun>();
        gun.bullet = shot;
        gun.shooting = true;
        gun.speed = 15;
        gun.distanceFromCenter = 1;
        gun.shotDelay = 0.5f;
        gun.reloadTime = 2;
        gun.initialClipSize = 5;
        return gun;
    }

    static GameObject TrackingGunPrefab()
    {
        GameObject prefab = Turret("TrackingGun");
        GunReloadingWatcher watcher = prefab.AddComponent<GunReloadingWatcher>();
        watcher.gun = AddGun(prefab, ShotPrefab("GunBullet", 0.2f, 1, null));
        // The flash sits at x 1, matching distanceFromCenter 1.
        watcher.muzzleFlash = Make("MuzzleFlash", 1, 0, prefab.transform);
        return prefab;
    }

    static GameObject RocketGunPrefab()
    {
        GameObject explosion = Prefab("RocketExplosion", "Explosion");
        // A 2-radius circle, much wider than the rocket's 0.3, on which RocketExplosion hits
        // objects tagged Alien for 1 damage.
        RocketExplosion rocketExplosion = Circle<RocketExplosion>(explosion, 2);
        rocketExplosion.objectsToHit = new string[] { "Alien" };
        rocketExplosion.damageInflicted = 1;

        GameObject prefab = Turret("RocketGun");
        TrackingGun gun = AddGun(prefab, ShotPrefab("Rocket", 0.3f, 1, explosion));
        gun.speed = 8;
        gun.shotDelay = 1.5f;
        return prefab;
    }

    static GameObject LaserPrefab()
    {
        GameObject prefab = Turret("Laser");
        Laser laser = prefab.AddComponent<Laser>();

        // The 12-wide box centred at x 6 spans x 0 to 12 in the coordinates given, starting at the
        // barrel's x of 0.
        GameObject beamObject = Make("LaserBeam", 6, 0, prefab.transform);
        Box(beamObject, 12, 0.6f);
        Weapon beamWeapon = beamObject.AddComponent<Weapon>();
        beamWeapon.objectsToHit = new string[] { "Alien" };
        beamWeapon.damageInflicted = 0.05f;
        LaserScript laserScript = beamObject.AddComponent<LaserScript>();
        laserScript.beam = Make("BeamSprite", 6, 0, beamObject.transform);
        laserScript.laser = laserScript.beam.AddComponent<SpriteRenderer>();
        laserScript.glow = Make("Glow", 6, 0, beamObject.transform).AddComponent<SpriteRenderer>();
        laserScript.lightStart = Make("LightStart", 0.5f, 0, beamObject.transform).AddComponent<SpriteRenderer>();
        laserScript.lightMiddle = Make("LightMiddle", 6, 0, beamObject.transform).AddComponent<SpriteRenderer>();
        laserScript.laserAnim = beamObject.AddComponent<Animator>();
        // The beam Animator calls into both scripts: Spawned on LaserScript when shooting plays,
        // and PoweredDownBool on Laser for poweringDown.
        laserScript.laserAnim.AddEvent("shooting", laserScript, "Spawned");
        laserScript.laserAnim.AddEvent("poweringDown", laser, "PoweredDownBool");
        beamObject.SetActive(false);

        // Laser gets the same objects and renderers that LaserScript holds, so both scripts act on
        // one beam.
        laser.laserBeam = beamObject;
        laser.beamAnimator = laserScript.laserAnim;
        laser.laser = laserScript.laser;
        laser.glow = laserScript.glow;
        laser.lightStart = laserScript.lightStart;
        laser.lightMiddle = laserScript.lightMiddle;
        laser.beam = laserScript.beam;
        return prefab;
    }

    static GameObject SwarmLauncherPrefab()
    {
        // Tagged Shot like the other projectiles, but it carries Swarm instead of Bullet.
        GameObject rocket = Prefab("SwarmRocket", "Shot");
        Rigidbody2D body = rocket.AddComponent<Rigidbody2D>();
        rocket.AddComponent<AngleTracking>().updateAngleDelay = 0.1f;
        Circle<Swarm>(rocket, 0.3f);

        GameObject prefab = Turret("SwarmLauncher");
        prefab.AddComponent<SwarmLauncher>().rocket = body;
        PlayFire playFire = prefab.AddComponent<PlayFire>();
        playFire.clip = (AudioClip)Resources.Load("Audio/fire");
        playFire.vol = 0.5f;
        playFire.clipPitch = 1;
        return prefab;
    }
}
