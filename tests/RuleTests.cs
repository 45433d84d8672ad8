/*
 * Checks, one component per fact, the single rules the JobTests rely on. Each fact reaches its
 * component through the GameTest helpers and calls its methods directly with chosen values. It
 * then asserts exact numbers, often through a local function that returns a before-and-after
 * difference. NewGun builds a bare Gun for the shoot-type cases. Score.score,
 * SocialFeatures.loggedIn and PlayerPrefs are static, so each fact sets the values it tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, related cases grouped.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void OverHeating_HeatPerShotDrainsWithTimeAndTheFifthQuickShotLocksUntilTheCooldown()
    {
        Start();
        OverHeating heat = Find("OverheatBar").GetComponent<OverHeating>();
        // A shot sets currentOvertime to timeBetweenShots, which then drains with time. After 0.5
        // seconds it is near 0.5, and after 1.5 seconds it has stopped at 0 rather than going
        // negative.
        Assert.True(heat.Shoot());
        Assert.Equal(heat.timeBetweenShots, heat.currentOvertime);
        Wait(0.5f);
        Assert.InRange(heat.currentOvertime, 0.45f, 0.55f);
        Wait(1);
        Assert.Equal(0, heat.currentOvertime);

        // Five shots in one frame overheat the bar. The first four leave it cool, and the fifth
        // sets overheated while still returning true.
        for (int i = 0; i < 4; i++)
            Assert.True(heat.Shoot());
        Assert.False(heat.overheated);
        Assert.True(heat.Shoot());
        Assert.True(heat.overheated);
        // Once overheated, shots return false until cooldownTime has passed, which is checked 0.1
        // seconds on either side.
        Assert.False(heat.Shoot());
        Wait(heat.cooldownTime - 0.1f);
        Assert.True(heat.overheated);
        Wait(0.2f);
        Assert.False(heat.overheated);
        Assert.True(heat.Shoot());
    }

    [Fact]
    public void DangerZone_KillValuesAlongTheZoneAndTheSumsOverTenTwentyAndThirtySeconds()
    {
        Start();
        DangerZoneMeasurement zone = Find("DangerZone").GetComponent<DangerZoneMeasurement>();
        float Value(float x)
        {
            float before = zone.aliensKilledInDangerZone;
            zone.alienKilledAtPos(x);
            return zone.aliensKilledInDangerZone - before;
        }
        // Kill values rise toward the base: 0.5 at x -10, 0.75 at -5, 1 at 0, 2.5 at 6 and 4 at 9,
        // for a sum of 8.75.
        Assert.Equal(0.5f, Value(-10));
        Assert.Equal(0.75f, Value(-5));
        Assert.Equal(1f, Value(0));
        Assert.Equal(2.5f, Value(6));
        Assert.Equal(4f, Value(9));

        // After 1.5 seconds the ten-second sum holds 8.75. percentForOne is the sum divided by
        // 2.2, and the other percentages divide by 10, 20 or 30 first; for example, 8.75 / 10 /
        // 2.2 is about 0.398.
        Wait(1.5f);
        Assert.Equal(8.75f, zone.killedLastTenSecondSeconds);
        Assert.Equal(8.75f / 2.2f, zone.percentForOne, 4);
        Assert.Equal(0.875f / 2.2f, zone.percentForTen, 4);
        Assert.Equal(8.75f / 20 / 2.2f, zone.percentForTwenty, 4);
        Assert.Equal(8.75f / 30 / 2.2f, zone.percentForThirty, 4);

        // At 12.5 seconds the kills have left the ten-second window but not the twenty-second one.
        // At 25.5 seconds only the thirty-second sum still holds them.
        Wait(11);
        Assert.Equal(0, zone.killedLastTenSecondSeconds);
        Assert.Equal(0, zone.percentForOne);
        Assert.Equal(8.75f, zone.killedLastTwentySecondSeconds);
        Wait(13);
        Assert.Equal(0, zone.killedLastTwentySecondSeconds);
        Assert.Equal(8.75f, zone.killedLastThirtySecondSeconds);
    }

    [Fact]
    public void DynamicSpawner_CapsTheIncreaseSpawnsOneMoreForAFractionAndNoneForANegativeAmount()
    {
        StartAfterIntro();
        DynamicSpawner spawner = On<DynamicSpawner>();
        int Spawned(float amount, float increase)
        {
            spawner.amountToSpawn = amount;
            spawner.spawnRateIncrease = increase;
            int before = Tagged("Alien").Length;
            spawner.SpawnFromTimes();
            return Tagged("Alien").Length - before;
        }
        // Amount 1 with increase 50 spawns 11. amountToSpawn ends at 11, so the sum 51 is capped,
        // and spawnRateIncrease is reset to 0 once applied.
        Assert.Equal(11, Spawned(1, 50));
        Assert.Equal(11, spawner.amountToSpawn);
        Assert.Equal(0, spawner.spawnRateIncrease);
        // A fraction spawns one more, so 2.3 gives 3. A negative amount spawns none and is clamped
        // to 0.
        Assert.Equal(3, Spawned(2.3f, 0));
        Assert.Equal(0, Spawned(-2, 0));
        Assert.Equal(0, spawner.amountToSpawn);
    }

    /// <summary>
    /// Builds a Gun on a new object that fires the cannon's bullet, with the given clip size, a
    /// 1-second reload and 0.1 seconds between shots. The frame lets it initialise before the
    /// caller fires.
    /// </summary>
    Gun NewGun(Gun.ShootType shootType, int clip)
    {
        Gun gun = new GameObject("TestGun").AddComponent<Gun>();
        gun.bullet = Find("Cannon").GetComponent<Cannon>().bullet;
        gun.shootType = shootType;
        gun.initialClipSize = clip;
        gun.reloadTime = 1;
        gun.shotDelay = 0.1f;
        Engine.Frame();
        return gun;
    }

    [Fact]
    public void Gun_EmptiesItsClipReloadsRefillsAndReschedulesByShootType()
    {
        Start();
        int shots = 0;
        // AlwaysShooting empties its 3-round clip at 0.1-second steps, then reloads for a second
        // without firing.
        Gun always = NewGun(Gun.ShootType.AlwaysShooting, 3);
        always.registerDelegate(() => shots++);
        always.shooting = true;
        Wait(0.4f);
        Assert.Equal(3, shots);
        Assert.True(always.reloading);
        Wait(0.8f);
        Assert.Equal(3, shots);
        Wait(0.3f);
        Assert.False(always.reloading);
        // After the refill it fires again, and clipSize counts down by those shots; for example, 4
        // shots in total leave 2.
        Assert.InRange(shots, 4, 5);
        Assert.Equal(3 - (shots - 3), always.clipSize);
        Object.Destroy(always.gameObject);
        Engine.Frame();

        shots = 0;
        // OnFireSemiAuto fires once for a tap and clears shooting.
        Gun semiAuto = NewGun(Gun.ShootType.OnFireSemiAuto, 10);
        semiAuto.registerDelegate(() => shots++);
        Tap(-5, 3);
        Wait(0.5f);
        Assert.Equal(1, shots);
        Assert.False(semiAuto.shooting);
        Object.Destroy(semiAuto.gameObject);
        Engine.Frame();

        shots = 0;
        // OnFireFullyAuto keeps firing every 0.1 seconds while shooting is set, giving 4 to 6
        // shots in 0.5 seconds, and stops once shooting is cleared.
        Gun fullyAuto = NewGun(Gun.ShootType.OnFireFullyAuto, 10);
        fullyAuto.registerDelegate(() => shots++);
        fullyAuto.shooting = true;
        fullyAuto.Shoot();
        Wait(0.5f);
        int fired = shots;
        Assert.InRange(fired, 4, 6);
        fullyAuto.shooting = false;
        Wait(0.5f);
        Assert.Equal(fired, shots);
        Object.Destroy(fullyAuto.gameObject);
        Engine.Frame();

        shots = 0;
        // Trigger sets shooting when tapped but fires nothing by itself.
        Gun trigger = NewGun(Gun.ShootType.Trigger, 10);
        trigger.registerDelegate(() => shots++);
        Tap(-5, 3);
        Assert.True(trigger.shooting);
        Wait(0.5f);
        Assert.Equal(0, shots);
    }

    [Fact]
    public void AngleTracking_FindsTheClosestTaggedObjectAndGivesRoundedVelocities()
    {
        Start();
        AngleTracking tracking = new GameObject("Tracker").AddComponent<AngleTracking>();
        tracking.tagToTrack = "Target";
        GameObject near = new GameObject("Near") { tag = "Target" };
        near.transform.position = new Vector3(3, 4, 0);
        GameObject far = new GameObject("Far") { tag = "Target" };
        far.transform.position = new Vector3(-6, 0, 0);

        // Near at (3, 4) is 5 away and far is 6 away, so near is tracked. The angle is atan2(4,
        // 3), or 53.13 degrees, and speed 10 splits into 6 and 8.
        tracking.FindClosestGameObjectToTrack();
        Assert.Same(near, tracking.objectTracking);
        Assert.Equal(53.13f, tracking.angle, 2);
        Assert.Equal(6, tracking.GetXVelocity(10));
        Assert.Equal(8, tracking.GetYVelocity(10));
        // At 45 degrees both parts are 7.07, which round to 7.
        tracking.SetAngle(45);
        Assert.Equal(7, tracking.GetXVelocity(10));
        Assert.Equal(7, tracking.GetYVelocity(10));
    }

    [Fact]
    public void ScoreAndSocialFeatures_ThresholdsAdFlagHighScoreAndNothingReportedSignedOut()
    {
        Recorder recorder = Record();
        string[] Reported(int score)
        {
            recorder.reports.Clear();
            Score.score = score;
            Score.CheckForAchievements();
            return recorder.reports.ToArray();
        }
        // Reaching a threshold reports every medal at or below it, in the order bronze, silver,
        // gold.
        Assert.Empty(Reported(GameConstants.unlockBronzeAt - 1));
        Assert.Equal(new[] { GameConstants.bronzeId_ANDROID }, Reported(GameConstants.unlockBronzeAt));
        Assert.Equal(new[] { GameConstants.bronzeId_ANDROID, GameConstants.silverId_ANDROID }, Reported(GameConstants.unlockSilverAt));
        Assert.Equal(new[] { GameConstants.bronzeId_ANDROID, GameConstants.silverId_ANDROID, GameConstants.goldId_ANDROID }, Reported(GameConstants.unlockGoldAt));

        // The ad flag is set only for scores above 100.
        Reported(100);
        Assert.False(GameConstants.shouldShowAdd);
        Reported(101);
        Assert.True(GameConstants.shouldShowAdd);

        // SetHighScore keeps the larger of the stored score and the current score.
        Score.score = 50;
        SocialFeatures.SetHighScore();
        Score.score = 30;
        SocialFeatures.SetHighScore();
        Assert.Equal(50, SocialFeatures.GetHighScore());

        // While signed out, neither achievements nor leaderboard scores are reported.
        SocialFeatures.loggedIn = false;
        Assert.Empty(Reported(GameConstants.unlockGoldAt));
        SocialFeatures.UpdateLeaderboard(10);
        Assert.Empty(recorder.reports);
    }

    [Fact]
    public void WeaponAndBullet_MatchTagsWithContainsCreditTheGunAndBulletsExplodeOnImpact()
    {
        Start();
        Alien alien = AlienAt(0, 0);
        alien.health = 10;
        Collider2D alienCollider = alien.GetComponent<Collider2D>();
        Gun gun = new GameObject("TestGun").AddComponent<Gun>();

        Weapon weapon = new GameObject("Beam").AddComponent<Weapon>();
        weapon.parentGun = gun;
        weapon.damageInflicted = 1;
        // Going by the fact's name, tags are matched with Contains. One hit with damageInflicted 1
        // takes the alien from 10 to 8 and credits 2 to both the weapon and its parent gun.
        weapon.objectsToHit = new[] { "AlienBoss", "Aliens", "Turret" };
        weapon.HandleCollision(alienCollider);
        Assert.Equal(8, alien.health);
        Assert.Equal(2, gun.totalDamageDealt);
        Assert.Equal(2, weapon.totalDamageDealt);

        Bullet bullet = Object.Instantiate(gun.bullet = Find("Cannon").GetComponent<Cannon>().bullet, new Vector3(0, 5, 0), Quaternion.identity).GetComponent<Bullet>();
        bullet.parentGun = gun;
        // A bullet touching Base1 survives. Hitting the alien deals 1 and credits the gun, then
        // the bullet is gone a frame later.
        bullet.OnTriggerEnter2D(Find("Base1").GetComponent<Collider2D>());
        Engine.Frame();
        Assert.False(bullet == null);
        bullet.OnTriggerEnter2D(alienCollider);
        Assert.Equal(7, alien.health);
        Assert.Equal(3, gun.totalDamageDealt);
        Engine.Frame();
        Assert.True(bullet == null);
        // The explosion appears at the bullet's position, not the alien's.
        Assert.Equal(new Vector3(0, 5, 0), Tagged("Explosion").Single().transform.position);

        // With destroyOnImpact false, the bullet survives the hit.
        Bullet lasting = Object.Instantiate(gun.bullet, new Vector3(0, 5, 0), Quaternion.identity).GetComponent<Bullet>();
        lasting.destroyOnImpact = false;
        lasting.OnTriggerEnter2D(alienCollider);
        Engine.Frame();
        Assert.False(lasting == null);
    }

    [Fact]
    public void GameCharacter_AwardsItsPointsAndDiesAtZeroHealth()
    {
        StartAfterIntro();
        Alien alien = AlienAt(0, 0);
        alien.health = 2;
        Engine.Frame();
        // The first hit leaves 1 health and scores nothing. The second hit reaches 0, adds
        // pointsForKilling at once, and the alien is destroyed by the next frame.
        alien.Hurt(1, "Shot");
        Engine.Frame();
        Assert.False(alien == null);
        Assert.Equal(0, Score.score);
        alien.Hurt(1, "Shot");
        Assert.Equal(alien.pointsForKilling, Score.score);
        Engine.Frame();
        Assert.True(alien == null);
    }

    [Fact]
    public void Cannon_IgnoresTapsOnTurretBasesAndWhileThePanelIsOpenAndAimsFiveDegreesUnder()
    {
        Start();
        // A tap on a turret base opens the panel instead of firing, and taps are ignored while the
        // panel is open.
        Tap(7, 3);
        Assert.Empty(Tagged("CannonBall"));
        Assert.True(On<AddTurrets>().panelOpen);
        Tap(-5, 3);
        Assert.Empty(Tagged("CannonBall"));

        Program.Press("close");
        // Level with the cannon, the aim is 180 minus 5, which is 175 degrees. A speed of about 20
        // gives (-19.92, 1.74), asserted in whole numbers.
        Tap(-10, -2);
        Cannon cannon = Find("Cannon").GetComponent<Cannon>();
        Assert.Equal(175, cannon.angle, 3);
        Assert.Equal(new Vector2(-20, 2), Tagged("CannonBall").Single().GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void AddTurrets_LockedTurretsBasesThatHoldOneAndUseAllOnlyForFourKinds()
    {
        StartAfterIntro();
        Recorder recorder = Record();
        AddTurrets addTurrets = On<AddTurrets>();
        // One point below unlockSecondTurretAt, kind 2 is refused. At the threshold it is placed.
        Score.score = GameConstants.unlockSecondTurretAt - 1;
        Tap(7, 5);
        addTurrets.AddTurret(2);
        Assert.Empty(Tagged("Turret"));
        Score.score = GameConstants.unlockSecondTurretAt;
        addTurrets.AddTurret(2);
        Assert.Single(Tagged("Turret"));

        // A base that already holds a turret no longer opens the panel.
        Tap(7, 5);
        Assert.False(addTurrets.panelOpen);

        Score.score = GameConstants.unlockFourthTurretAt;
        // Four turrets but only kinds 1, 2 and 3, so the use-all achievement is not reported.
        foreach (var (y, turret) in new[] { (3f, 1), (-4.5f, 3), (-6.5f, 1) })
        {
            Tap(7, y);
            addTurrets.AddTurret(turret);
        }
        Assert.Equal(4, Tagged("Turret").Length);
        Assert.Empty(recorder.reports);

        // After DisableTurretTaps, a tap on an empty base no longer opens the panel.
        addTurrets.DisableTurretTaps();
        Tap(7, 3);
        Assert.False(addTurrets.panelOpen);
    }

    [Fact]
    public void AdScript_CountsRoundsAndShowsOnTheThirdOverAHundred()
    {
        Start();
        AdScript adScript = Find("Base").GetComponent<AdScript>();
        void RoundEnds(int score)
        {
            Score.score = score;
            Score.CheckForAchievements();
            adScript.MaybeShowAd();
        }
        // Each round end adds one to roundsSinceAds, and two rounds over 100 show no ad yet.
        RoundEnds(101);
        RoundEnds(101);
        Assert.Equal(2, PlayerPrefs.GetInt(GameConstants.roundsSinceAds));
        Assert.DoesNotContain("ad shown", Screen);

        // A third round at exactly 100 is counted but clears the flag, so no ad is shown.
        RoundEnds(100);
        Assert.DoesNotContain("ad shown", Screen);
        Assert.Equal(3, PlayerPrefs.GetInt(GameConstants.roundsSinceAds));

        // The fourth round, with the count at 3 and the flag set again by 101, shows the ad and
        // resets the count to 0.
        RoundEnds(101);
        Assert.Contains("ad shown: " + GameConstants.adMobId, Screen);
        Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.roundsSinceAds));
    }
}
