/*
 * Plays MainScene through the GameTest helpers, one fact per job. Each fact starts the scene,
 * either fresh or past the intro, then drives it with taps, button presses, waits and single
 * frames. It then asserts on found or tagged objects, on static game state and on the Screen text.
 * Score.score, Time.timeScale, PlayerPrefs and SocialFeatures are static and outlive a fact, so
 * each fact begins with Start or StartAfterIntro and sets any value it depends on. Tap and AlienAt
 * take world coordinates, with aliens walking right toward the base.
 */
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>One test a job of shared/JOBS.md, through MainScene as the example plays it.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void J2_TutorialOnTheFirstStartOnly()
    {
        // The first Start with tutorialShown false shows the tutorial and freezes time through
        // Pausing. Pressing tutorial removes it and restores normal time.
        Start(tutorialShown: false);
        Assert.NotNull(Find("TutorialScreen"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Pausing.paused);

        Program.Press("tutorial");
        Assert.Null(Find("TutorialScreen"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(Pausing.paused);

        // The second Start also passes false, yet the tutorial must not come back, so the press
        // has to leave a record that survives a restart.
        Start(tutorialShown: false);
        Assert.Null(Find("TutorialScreen"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void J3_SignInAndAchievementsLoad()
    {
        Start();
        // Start signs in through the Play Games platform. With no achievements loaded, the Screen
        // shows the empty-list text.
        Assert.Same(PlayGamesPlatform.Instance, Social.Active);
        Assert.True(SocialFeatures.loggedIn);
        Assert.Contains("No Achievements Found", Screen);
    }

    [Fact]
    public void J4_TheIntroAlienDiesToTheCannonAndStartsTheWaves()
    {
        Start();
        // The tap fires at the intro alien. One second later its death has removed the intro
        // prompts, switched the DangerZone animator to IntroSpawnIncrease, enabled the spawner and
        // shown the score.
        Tap(4, -2);
        Wait(1);
        Assert.Null(Find("IntroAlien"));
        Assert.Null(Find("TapHere"));
        Assert.Equal("IntroSpawnIncrease", Find("DangerZone").GetComponent<Animator>().state);
        Assert.True(On<DynamicSpawner>().enabled);
        Assert.Null(Find("TutorialQuestion"));
        Assert.NotNull(Find("ScoreCanvas"));
    }

    [Fact]
    public void J5_CannonFiresTowardTheTapAndOverheats()
    {
        Start();
        Tap(-5, 3);
        Vector2 velocity = Tagged("CannonBall").Single().GetComponent<Rigidbody2D>().velocity;
        Assert.Single(Tagged("Smoke"));
        // The velocity angle in degrees, measured the same way as the target angle below.
        float aimed = Mathf.Atan2(velocity.y, velocity.x) * 180 / Mathf.PI;
        // The tap lies at offset (-15, 5) from the muzzle, about 161.6 degrees. The shot must
        // leave 3 to 7 degrees under that, which is the five-degree under-aim with slack for
        // rounded velocities.
        Assert.InRange(aimed, Mathf.Atan2(5, -15) * 180 / Mathf.PI - 7, Mathf.Atan2(5, -15) * 180 / Mathf.PI - 3);

        // These four taps bring the shots to five within the heat window, which overheats the
        // cannon. The sixth tap is refused and plays overheatShot, so the count stays at five.
        for (int i = 0; i < 4; i++)
            Tap(-5, 3);
        Assert.Contains("Cannon plays overheating", Screen);
        Assert.Contains(Playing(), s => s.clip.name == "Audio/overheat");
        Tap(-5, 3);
        Assert.Equal(5, Tagged("CannonBall").Length);
        Assert.Contains(Playing(), s => s.clip.name == "Audio/overheatShot");

        // Five seconds is long enough for the cooldown to end and the cannon animator to return to
        // default.
        Wait(5);
        Assert.Contains("Cannon plays default", Screen);
    }

    [Fact]
    public void J6_WavesGrowWhileThePlayerKillsFewAndShrinkOnKillsNearTheBase()
    {
        StartAfterIntro();
        DynamicSpawner spawner = On<DynamicSpawner>();
        // With no kills, six seconds of waves spawn at least three aliens inside x -15..10 and y
        // -4..4. Each walks right at between 0.6 and 1 plus speedIncrease, and the spawner has
        // raised both amount and speed.
        Wait(6);
        GameObject[] aliens = Tagged("Alien");
        Assert.True(aliens.Length >= 3);
        foreach (GameObject alien in aliens)
        {
            Assert.InRange(alien.transform.position.x, -15, 10);
            Assert.InRange(alien.transform.position.y, -4, 4);
            Assert.InRange(alien.GetComponent<Rigidbody2D>().velocity.x, 0.6f, 1 + spawner.speedIncrease);
        }
        Assert.True(spawner.amountToSpawn > 2);
        Assert.True(spawner.speedIncrease > 1);

        float amount = spawner.amountToSpawn;
        DangerZoneMeasurement zone = Find("DangerZone").GetComponent<DangerZoneMeasurement>();
        // Reporting a kill at x 9 each frame, each worth 4 by the DangerZone rule, raises the
        // danger readings until the spawner lowers amountToSpawn.
        for (int i = 0; i < 310; i++)
        {
            zone.alienKilledAtPos(9);
            Engine.Frame();
        }
        Assert.True(spawner.amountToSpawn < amount);
    }

    [Fact]
    public void J7_AHitKillsTheAlienWhichExplodesIsMeasuredAndScores()
    {
        StartAfterIntro();
        DangerZoneMeasurement zone = Find("DangerZone").GetComponent<DangerZoneMeasurement>();
        float measured = zone.aliensKilledInDangerZone;
        // The alien is placed exactly where the tap aims, so the single cannonball hits it within
        // half a second.
        Alien alien = AlienAt(2, -2);
        Tap(2, -2);
        Wait(0.5f);
        Assert.True(alien == null);
        // This kill adds exactly 1 to the zone measure and sets the score to 100.
        Assert.Equal(measured + 1, zone.aliensKilledInDangerZone);
        Assert.Contains(Playing(), s => s.clip.name == "Audio/Untitled");
        Assert.Equal(100, Score.score);
        Assert.Contains("ScoreText: 100", Screen);
    }

    [Fact]
    public void J8_TurretsArePlacedWhenUnlockedAndFireByThemselves()
    {
        StartAfterIntro();
        Recorder recorder = Record();
        AddTurrets addTurrets = On<AddTurrets>();
        Alien target = AlienAt(-3, 0);
        // 1000 health keeps the target alive through 175 frames of fire, so it stays the object
        // every gun tracks.
        target.health = 1000;

        Tap(7, 5);
        Assert.True(addTurrets.panelOpen);
        Assert.Contains("TurretPanel plays ShowTurretPanel", Screen);
        // Below the unlock score, pressing turret1 places nothing and the panel stays open. At
        // unlockFourthTurretAt every kind can be placed.
        Program.Press("turret1");
        Assert.Empty(Tagged("Turret"));
        Assert.True(addTurrets.panelOpen);

        Score.score = GameConstants.unlockFourthTurretAt;
        Program.Press("turret1");
        Assert.False(addTurrets.panelOpen);
        Assert.Contains("TurretPanel plays HideTurretPanel", Screen);
        Assert.Equal(new Vector3(7, 5, 0), Tagged("Turret").Single().transform.position);
        // The use-all-turrets achievement is reported only once the four bases hold the four
        // kinds.
        Assert.DoesNotContain(GameConstants.useAllTurrets_ANDROID, recorder.reports);
        Tap(7, 3);
        Program.Press("turret2");
        Tap(7, -4.5f);
        Program.Press("turret3");
        Tap(7, -6.5f);
        Program.Press("turret4");
        Assert.Equal(4, Tagged("Turret").Length);
        Assert.Contains(GameConstants.useAllTurrets_ANDROID, recorder.reports);

        // RocketExplosion may exist for only a few frames, so its presence is sampled on every
        // frame.
        bool exploded = false;
        for (int i = 0; i < 175; i++)
        {
            Engine.Frame();
            exploded |= Find("RocketExplosion") != null;
        }
        // Only turrets carrying a TrackingGun are checked for tracking and damage.
        TrackingGun[] guns = Tagged("Turret").Select(t => t.GetComponent<TrackingGun>()).Where(g => g != null).ToArray();
        Assert.All(guns, g => Assert.Same(target.gameObject, g.angleTracking.objectTracking));
        Assert.All(guns, g => Assert.True(g.totalDamageDealt > 0));
        Assert.Contains("MuzzleFlash hidden", Screen);
        Assert.True(exploded);
        Assert.True(Find("LaserBeam").GetComponent<Weapon>().totalDamageDealt > 0);
        Assert.True(Find("LaserBeam").GetComponent<Animator>().GetBool("shooting"));
        Assert.InRange(Find("LightStart").GetComponent<SpriteRenderer>().color.a, 0.2f, 0.3f);
        Assert.Contains(Tagged("Shot"), s => s.name == "SwarmRocket" && s.GetComponent<Rigidbody2D>().velocity.x < 0);
        // Health must fall below 1000 minus the tracking guns' damage, so other weapons such as
        // the laser also hit the target.
        Assert.True(target.health < 1000 - guns.Sum(g => g.totalDamageDealt));
    }

    [Fact]
    public void J9_AnAlienAtTheBaseEndsTheGame()
    {
        StartAfterIntro();
        // Two rounds are already counted and the score is over 100, so this round's end is the
        // third and shows an ad.
        PlayerPrefs.SetInt(GameConstants.roundsSinceAds, 2);
        Score.score = 120;
        // The panel is opened before the loss, so the game-over path has a panel to hide.
        Tap(7, 5);
        // An alien at x 9.3 moving right reaches the base within 0.2 seconds.
        AlienAt(9.3f, 0).GetComponent<Rigidbody2D>().velocity = new Vector2(1, 0);
        Wait(0.2f);

        Assert.True(GameOver.GAMEOVER);
        Assert.Contains("Menu plays MenuEnter", Screen);
        Assert.Contains("MenuScore: Score: 120  HighScore: 120", Screen);
        Assert.NotNull(Find("FailShade"));
        Assert.Equal(120, PlayerPrefs.GetInt(GameConstants.highScoreKey));
        Assert.Contains("Leaderboard:YOUR_LEADERBOARD_ID , Success:True", Screen);
        Assert.Contains("TurretPanel plays HideTurretPanel", Screen);
        // Game over slows time to 0.3 instead of stopping it, and lowers the volume.
        Assert.Equal(0.3f, Time.timeScale);
        Assert.True(AudioListener.volume < 1);
        Assert.Null(Find("PauseButton"));
        Assert.Contains("ad shown: " + GameConstants.adMobId, Screen);
        // The count of ShowTurretPanel occurrences must not grow, so a tap on a turret base after
        // game over does not open the panel.
        int shown = Screen.Split("ShowTurretPanel").Length;
        Tap(7, 3);
        Wait(0.1f);
        Assert.Equal(shown, Screen.Split("ShowTurretPanel").Length);
    }

    [Fact]
    public void J10_MenuPlaysAgainShowsTheRankAndOpensTheRating()
    {
        StartAfterIntro();
        Score.score = 240;
        // An alien placed at x 9.5 is already at the base and ends the game within a frame.
        AlienAt(9.5f, 0);
        Wait(0.1f);
        Assert.True(GameOver.GAMEOVER);

        Program.Press("rank");
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: 240", Screen);
        Program.Press("rate");
        Assert.Contains("open market://details?id=com.examplestudio.aliensvsturrets", Screen);
        // Play restarts with the intro alien and without the tutorial. The score only reads 0
        // after that alien dies.
        Program.Press("play");
        Engine.Frame();
        Assert.False(GameOver.GAMEOVER);
        Assert.Null(Find("TutorialScreen"));
        Assert.NotNull(Find("IntroAlien"));
        Tap(4, -2);
        Wait(1);
        Assert.Equal(0, Score.score);
        Assert.Contains("ScoreText: 0", Screen);
    }

    [Fact]
    public void J11_PauseFreezesTheGameAndResumesIt()
    {
        StartAfterIntro();
        Alien alien = AlienAt(0, 0);
        alien.GetComponent<Rigidbody2D>().velocity = new Vector2(1, 0);
        // The shot starts sounds. Pause must silence them, and resume must bring back the same
        // set.
        Tap(-5, 3);
        AudioSource[] playing = Playing();
        Assert.NotEmpty(playing);

        Program.Press("pause");
        Assert.Contains("PauseButton plays paused", Screen);
        Assert.Equal(0, Time.timeScale);
        Assert.Empty(Playing());
        Vector3 position = alien.transform.position;
        int balls = Tagged("CannonBall").Length;
        // While paused, the tap fires nothing and a second of waiting moves neither the alien nor
        // anything else.
        Tap(-5, 3);
        Wait(1);
        Assert.Equal(position, alien.transform.position);
        Assert.Equal(balls, Tagged("CannonBall").Length);

        Program.Press("pause");
        Assert.Contains("PauseButton plays unpaused", Screen);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(playing, Playing());
    }

    [Fact]
    public void J12_SceneryMoves()
    {
        Start();
        Tap(-5, 3);
        Engine.Frame();
        // The frame after the shot lets its smoke appear on the Smoke sorting layer.
        GameObject smoke = Tagged("Smoke").Single();
        Assert.Equal("Smoke", smoke.GetComponent<Renderer>().sortingLayerName);
        GameObject prop = Tagged("Prop").Single();
        GameObject[] waves = Tagged("Wave");
        float[] heights = waves.Select(w => w.transform.position.y).ToArray();
        GameObject sun = Find("Sun");
        Vector3 sunScale = sun.transform.localScale;

        // After eleven seconds the smoke and the prop have been destroyed, the waves have moved to
        // finite new heights, and the sun has scaled and turned.
        Wait(11);
        Assert.True(smoke == null);
        Assert.True(prop == null);
        Assert.All(waves, w => Assert.True(float.IsFinite(w.transform.position.y)));
        Assert.NotEqual(heights, waves.Select(w => w.transform.position.y).ToArray());
        Assert.NotEqual(sunScale, sun.transform.localScale);
        Assert.NotEqual(0, Find("SunSection1").transform.rotation.z);
        // Exactly one of the three islands exists, and every island sprite keeps a green channel
        // of 0.7 to 1.
        Assert.Single(new[] { "Island1", "Island2", "Island3" }.Select(Find).Where(i => i != null));
        Assert.All(Find("Islands").GetComponent<RandomSpriteShade>().sprites, s => Assert.InRange(s.color.g, 0.7f, 1));

        Alien alien = AlienAt(0, 0);
        Engine.Frame();
        Assert.Contains("Alien plays walk", Screen);
        // The alien's colour must come from its RandomColorSetter list.
        Assert.Contains(alien.GetComponent<SpriteRenderer>().color, alien.GetComponent<RandomColorSetter>().possibleColors);
    }

    [Fact]
    public void J13_DamageStatisticsAreWritten()
    {
        // The file is deleted first so the read sees only this run's output. After 14.5 seconds it
        // holds a Cannon line followed by three lines of 1.
        File.Delete("DamageStats");
        StartAfterIntro();
        Wait(14.5f);
        Assert.Equal(new[] { "Cannon", "1", "1", "1" }, File.ReadAllLines("DamageStats"));
    }
}
