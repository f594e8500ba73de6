/*
 * Builds the game or language scene, drives it with Level.Do commands or direct Engine.Frame
 * steps, and asserts on positions, components, Time and PlayerPrefs. Every test starts with
 * Level.Build, Level.Lang or a helper that calls one, since those reset the static engine before
 * the scene is made. WaitFor and WalkTo advance frames until a condition holds. Begin and Take
 * prepare the two usual starting points: towers running without bonuses, or one bonus already
 * taken.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test plays the scene as examples/Play builds it, by the player's input. The engine's state
// is static: the tests stand in one class, so they run one at a time.
public class GameTests
{
    static GameObject Find(string name) => GameObject.Find(name);
    /// <summary>
    /// Throws when no active object has the name.
    /// </summary>
    static Vector3 Pos(string name) => Find(name).transform.position;
    static Control Hero => (Control)Find("Hero").GetComponent(typeof(Control));
    /// <summary>
    /// Bonuses are found by their BonusDestroy component, not by name, so any of the four counts.
    /// </summary>
    static GameObject Bonus() => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.GetComponent(typeof(BonusDestroy)));

    static void Do(params string[] lines)
    {
        foreach (var line in lines) Level.Do(line);
    }

    static GameObject WaitFor(string name)
    {
        // Checks before each frame, so an object already present costs no frame; after 1000 frames
        // (20 s at a time scale of 1) it gives null.
        for (int i = 0; i < 1000 && !Find(name); i++) Engine.Frame(0.02f);
        return Find(name);
    }

    // The arrow keys held toward the spot, as a player steers, until the hero stands on it.
    static void WalkTo(Vector3 spot)
    {
        // Each frame the axes are set to the remaining offset, and the loop ends within 0.1 of the
        // spot by x plus z distance; there is no frame limit.
        for (var d = spot - Pos("Hero"); Math.Abs(d.x) + Math.Abs(d.z) > 0.1f; d = spot - Pos("Hero"))
        {
            Input.axes["Horizontal"] = d.x;
            Input.axes["Vertical"] = d.z;
            Engine.Frame(0.02f);
        }
        // The axes are released so the hero stops on the spot.
        Do("axis 0 0");
    }

    // The level with its bonuses off, and the towers started by a key after the first second.
    static void Begin()
    {
        Level.Build(false);
        // An inactive generator is out of Live, so its script never runs and no bonus appears.
        Find("BonusGeneration").active = false;
        // The key comes after 55 frames, at t 1.12; the key test shows that a key at t 0.52 does
        // not start the towers.
        Do("wait 1.1", "key");
    }

    // The generator given only this bonus; the hero walks onto the first that comes.
    static GameObject Take(string name)
    {
        Level.Build(false);
        var generator = (_BonusGeneration)Find("BonusGeneration").GetComponent(typeof(_BonusGeneration));
        // Four copies of the one prefab, so whichever entry the generator picks is this bonus.
        generator.bonuses = Enumerable.Repeat(generator.bonuses.First(b => b.name == name), 4).ToArray();
        WalkTo(WaitFor(name + "(Clone)").transform.position);
        // Two more frames let the overlap be seen and the bonus's queued Destroy run.
        Do("wait 0.04");
        Assert.Null(Find(name + "(Clone)"));
        return Find("Hero");
    }

    /// <summary>
    /// Smallest angle between two headings in degrees: from 350 to 10 gives (10 - 350 + 540) % 360
    /// - 180 = 20.
    /// </summary>
    static float Turned(float from, float to) => Math.Abs((to - from + 540) % 360 - 180);

    static void AssertHeading(Transform t, Vector3 spot)
    {
        var f = t.TransformDirection(Vector3.forward);
        var d = spot - t.position;
        // Compares only the heading in the ground plane, to within 0.02 radians.
        Assert.Equal(Math.Atan2(d.x, d.z), Math.Atan2(f.x, f.z), 0.02);
    }

    [Fact]
    public void AClickOnALanguageStoresItAndLoadsTheMenu()
    {
        Level.Lang();
        var sound = (AudioSource)Find("Main Camera").GetComponent(typeof(AudioSource));
        var bp = (SpriteRenderer)Find("bp").GetComponent(typeof(SpriteRenderer));
        // Screen x 0 lies outside both buttons' x ranges (-2.5 to -1.5 and 1.5 to 2.5), so this
        // click hits nothing.
        Do("click 0 3", "wait 0.5");
        Assert.False(sound.isPlaying);
        Assert.Equal(0, bp.color.a);
        Do("click 2 0", "wait 0.5");
        Assert.Equal(1, PlayerPrefs.GetInt("lang"));
        Assert.True(sound.isPlaying);
        Assert.InRange(bp.color.a, 0.4f, 0.6f);
        // The level is only named later, and the load clears the whole scene at that frame's end,
        // so bp is gone afterwards.
        Assert.Null(Application.loadedLevelName);
        Do("wait 0.6");
        Assert.Equal("NewMenu", Application.loadedLevelName);
        Assert.Null(Find("bp"));
    }

    [Fact]
    public void AKeyAfterTheFirstSecondSetsTheTowersOffInTurn()
    {
        Level.Build(false);
        Find("BonusGeneration").active = false;
        var bps = (SpriteRenderer)Find("bps").GetComponent(typeof(SpriteRenderer));
        // The first key, at t 0.52, is ignored; the second comes at t 1.04.
        Do("wait 0.5", "key", "wait 0.5");
        Assert.Null(Find("TIMER"));
        Do("key");
        Assert.NotNull(Find("TIMER"));
        Assert.True(bps.color.a < 0.1f);
        var shots = new[] { "bullet", "slow", "minebullet", "splash", "laser", "monster" };
        for (int i = 0; i < shots.Length; i++)
        {
            WaitFor(shots[i] + "(Clone)");
            // Absolute times, with a tolerance of 2.5 frames.
            Assert.Equal(3.02 + 3 * i, Time.time, 0.05);
        }
        Assert.Null(Find("GameLogic").GetComponent(typeof(GameLogic)));
    }

    [Fact]
    public void KeysWalkTheHeroAndTheJoystickWaitsForAndroid()
    {
        Level.Build(false);
        // The expected 5 units in 1 s (x from 5 to 10) match the speed 5 and addspeed 1 set in
        // Build; the first 0.1 s lets the scripts start.
        Do("wait 0.1", "axis 1 0", "wait 1");
        Assert.Equal(10, Pos("Hero").x, 0.01);
        Assert.Equal(90, Find("Hero").transform.eulerAngles.y, 0.1);
        Assert.Equal("orc_walk", Hero.anim.playing);
        // Without android the joystick is ignored, so z stays -5.
        Do("axis 0 0", "joystick 0 1", "wait 1");
        Assert.Equal(10, Pos("Hero").x, 0.01);
        Assert.Equal(-5, Pos("Hero").z, 0.01);
        Assert.Equal("orc_idle", Hero.anim.playing);
    }

    [Fact]
    public void TheJoystickWalksTheHeroOnAndroid()
    {
        Level.Build(true);
        Do("wait 0.1", "joystick 0 1", "wait 1");
        // On android the same input moves the hero 5 units along z, from -5 to 0.
        Assert.Equal(0, Pos("Hero").z, 0.01);
        Assert.Equal(0, Find("Hero").transform.eulerAngles.y, 0.1);
        Assert.Equal("orc_walk", Hero.anim.playing);
        Do("joystick end", "wait 0.5");
        Assert.Equal(0, Pos("Hero").z, 0.01);
        Assert.Equal("orc_idle", Hero.anim.playing);
    }

    [Fact]
    public void TheCameraFollowsTheHero()
    {
        Level.Build(false);
        Do("axis 1 0", "wait 1");
        // The rig is still behind the hero after 1 s and catches up once the hero stops.
        Assert.InRange(Pos("CameraRig").x, 5.5f, Pos("Hero").x - 0.5f);
        Do("axis 0 0", "wait 3");
        Assert.Equal(Pos("Hero").x, Pos("CameraRig").x, 0.05);
    }

    [Fact]
    public void TheStandardShotFliesOnAndSinksOverTheHero()
    {
        Begin();
        var shot = WaitFor("bullet(Clone)").transform;
        var z = shot.position.z;
        Do("wait 0.5");
        // At speed 4 the shot covers 2 units in 0.5 s, toward -z.
        Assert.Equal(z - 2, shot.position.z, 0.01);
        Assert.Equal(0.9, shot.position.y, 0.01);
        Do("axis 0 1");
        // The hero walks toward the shot until it sinks below 0.8 or 100 frames pass.
        for (int i = 0; i < 100 && shot.position.y > 0.8f; i++) Engine.Frame(0.02f);
        Assert.InRange(Math.Abs(shot.position.z - Pos("Hero").z), 0, 0.5f);
        Do("axis 0 0", "wait 1.1");
        Assert.False(shot);
    }

    [Fact]
    public void TheSlowShotSlowsTheHeroFor3AndAHalfSeconds()
    {
        Begin();
        WaitFor("slow(Clone)");
        Do("wait 0.1");
        // 5 × 0.75 = 3.75.
        Assert.Equal(3.75f, Hero.speed);
        Do("wait 3.3");
        Assert.Equal(3.75f, Hero.speed);
        Do("wait 0.2");
        Assert.Equal(5, Hero.speed);

        // A second shot a second later slows from the hero's own speed, and the speed comes back.
        Begin();
        ((GameLogic)Find("GameLogic").GetComponent(typeof(GameLogic))).TowerDelay = new[] { 1.01f, 1.03f };
        WaitFor("slow(Clone)");
        Do("wait 1.1");
        Assert.Equal(3.75f, Hero.speed);
        Do("wait 3");
        Assert.Equal(3.75f, Hero.speed);
        Do("wait 0.5");
        // Full speed returns 3.5 s after the second shot, not the first.
        Assert.Equal(5, Hero.speed);
    }

    [Fact]
    public void TheMineShotLandsWhereTheHeroStoodAsAMine()
    {
        Begin();
        WaitFor("minebullet(Clone)");
        var stood = Pos("Hero");
        // The hero walks away for 0.6 s, so the mine can only come from where he stood.
        Do("axis -1 0", "wait 0.6", "axis 0 0", "wait 5");
        Assert.Null(Find("minebullet(Clone)"));
        // The level's own Mine at x 15 still exists, so the newest object with that name is the
        // one the shot made.
        var mine = Engine.objects.Last(o => o.name == "Mine").transform.position;
        Assert.Equal(stood.x, mine.x, 0.3);
        Assert.Equal(stood.z, mine.z, 0.3);
    }

    [Fact]
    public void TheLaserWarnsThenSweepsWhileItsTowerTurns()
    {
        Begin();
        var laser = WaitFor("laser(Clone)").transform;
        Do("wait 0.1");
        var beam = Find("lighting").transform;
        float yaw = laser.eulerAngles.y, tower = Find("LaserTower").transform.eulerAngles.y;
        Assert.NotNull(Find("marker"));
        // While the marker shows, the beam is raised to local y 1; after the 3 s warning it drops
        // to 0.
        Assert.Equal(1, beam.localPosition.y);
        Do("wait 3");
        Assert.Null(Find("marker"));
        Assert.Equal(0, beam.localPosition.y);
        Do("wait 2");
        Assert.InRange(beam.localScale.z, 12.5f, 12.8f);
        // Over 2 s the beam turns about 21 degrees; the tower turns too.
        Assert.InRange(Turned(yaw, laser.eulerAngles.y), 19, 23);
        Assert.InRange(Turned(tower, Find("LaserTower").transform.eulerAngles.y), 10, 30);
        Do("wait 1.1");
        Assert.False(laser);
        Assert.Null(Find("lighting"));

        // With no tower behind it, the beam still goes after its 3 seconds.
        var lone = GameObject.Instantiate(((StandartBullet)Find("LaserTower").GetComponent(typeof(StandartBullet))).bullet, new Vector3(20, 0.9f, -5), Quaternion.identity);
        Do("wait 6.2");
        Assert.False(lone);
    }

    [Fact]
    public void TheMonsterGoesWhereTheHeroWasAndAimsAnewEvery2Seconds()
    {
        Begin();
        var monster = WaitFor("monster(Clone)").transform;
        // Two frames let the monster take its first aim before the hero moves.
        Do("wait 0.04");
        var was = Pos("Hero");
        Do("axis 1 0", "wait 1", "axis 0 0");
        AssertHeading(monster, was);
        Do("wait 1.1");
        AssertHeading(monster, Pos("Hero"));
    }

    [Fact]
    public void TheSplashShellBurstsWhereTheHeroStood()
    {
        Begin();
        WaitFor("splash(Clone)");
        Do("wait 0.04");
        var stood = Pos("Hero");
        // A Dunger clone marks the hero's spot before the shell lands.
        Assert.Equal(stood.x, Pos("Dunger(Clone)").x, 0.01);
        Assert.Equal(stood.z, Pos("Dunger(Clone)").z, 0.01);
        Do("axis -1 0", "wait 0.6", "axis 0 0");
        var boom = WaitFor("explosion(Clone)").transform.position;
        Assert.Equal(stood.x, boom.x, 0.3);
        Assert.Equal(stood.z, boom.z, 0.3);
        Assert.Null(Find("Dunger(Clone)"));
        Assert.Null(Find("splash(Clone)"));
    }

    [Fact]
    public void BonusesComeEvery10SecondsSpinShrinkAndGo()
    {
        Level.Build(false);
        // After 1.7 s northward the hero stands near z 3.5, outside the asserted spawn area (z up
        // to 2.01), so he can't pick the bonus up.
        Do("axis 0 1", "wait 1.7", "axis 0 0", "wait 3.1");
        Assert.Null(Bonus());
        Do("wait 0.3");
        var bonus = Bonus().transform;
        Assert.InRange(bonus.position.x, -3.01f, 13);
        Assert.InRange(bonus.position.z, -12, 2.01f);
        var yaw = bonus.eulerAngles.y;
        Do("wait 1");
        // The bonus turns 85 degrees per second.
        Assert.Equal(85, Turned(yaw, bonus.eulerAngles.y), 0.5);
        Do("wait 4");
        Assert.True(bonus.localScale.x < 0.5f);
        Do("wait 1.1");
        Assert.Null(Bonus());
        Do("wait 3.7");
        Assert.Null(Bonus());
        // The next bonus comes about 10 s after the first.
        Do("wait 0.2");
        Assert.NotNull(Bonus());
    }

    [Fact]
    public void MoveZetSwaysBetweenMinusAndPlusAHalf()
    {
        Level.Build(false);
        float low = 0, high = 0;
        for (int i = 0; i < 200; i++)
        {
            Engine.Frame(0.02f);
            var z = Find("MenuFinish").transform.localPosition.z;
            low = Math.Min(low, z);
            high = Math.Max(high, z);
        }
        // Over 200 frames (4 s), local z reaches a little past ±0.5.
        Assert.InRange(high, 0.5f, 0.53f);
        Assert.InRange(low, -0.53f, -0.5f);
    }

    [Fact]
    public void TheRunningBonusGivesHalfAgainTheSpeedFor5Seconds()
    {
        var hero = Take("BonusRunning");
        Assert.Equal(1.5f, Hero.addspeed);
        Do("wait 5");
        Assert.Equal(1, Hero.addspeed);
        Assert.Null(hero.GetComponent(typeof(AddRunning)));
    }

    [Fact]
    public void TheTimeBonusSlowsTimeToAHalfAndBack()
    {
        var hero = Take("BonusTime");
        Do("wait 2");
        Assert.InRange(Time.timeScale, 0.45f, 0.55f);
        Do("wait 10");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(hero.GetComponent(typeof(AddTime)));
    }

    [Fact]
    public void GodModeKeepsHitsOffUntilItEnds()
    {
        var hero = Take("BonusGod");
        var taken = Time.time;
        var mine = Pos("Mine");
        // With unit boxes, overlapping needs the centres within 1 on x, so 2.5 to the side is
        // clear of the mine.
        var aside = mine - new Vector3(2.5f, 0, 0);
        WalkTo(aside);
        while (Time.time < taken + 3.5f) Engine.Frame(0.02f);
        WalkTo(mine);
        Assert.NotNull(Find("explosion(Clone)"));
        Assert.Null(hero.GetComponent(typeof(Die)));
        Do("wait 1.2");
        Assert.Null(hero.GetComponent(typeof(AddGod)));
        // Stepping aside and back makes a fresh overlap, since the engine sends OnTriggerEnter
        // only for pairs that were not touching the frame before.
        WalkTo(aside);
        WalkTo(mine);
        Assert.NotNull(hero.GetComponent(typeof(Die)));
    }

    [Fact]
    public void TheShieldFollowsTheHeroTumblingAndSendsShotsBelowTheMap()
    {
        var hero = Take("BonusShield");
        var shield = Find("shield(Clone)").transform;
        var tumble = shield.eulerAngles;
        WalkTo(new Vector3(5, 0, -1));
        // The shield's position equals the hero's exactly while its rotation keeps changing.
        Assert.Equal(Pos("Hero"), shield.position);
        Assert.NotEqual(tumble, shield.eulerAngles);
        Do("key");
        var shot = WaitFor("bullet(Clone)").transform;
        for (int i = 0; i < 100 && shot.position.y > 0; i++) Engine.Frame(0.02f);
        // A shot the shield sends away ends at y -15.
        Assert.Equal(-15, shot.position.y);
        Assert.Null(hero.GetComponent(typeof(Die)));
        Do("wait 5");
        Assert.False(shield);
    }

    [Fact]
    public void TheMineBurstsUnderTheHeroAndEndsTheRun()
    {
        Level.Build(false);
        var mine = Pos("Mine");
        WalkTo(mine);
        Do("wait 0.04");
        Assert.Null(Find("Mine"));
        // The explosion clone appears exactly at the mine's position.
        Assert.Equal(mine, Pos("explosion(Clone)"));
        Assert.NotNull(Find("Hero").GetComponent(typeof(Die)));
    }

    [Fact]
    public void AHitEndsTheRunAndShowsMenuFinish()
    {
        Begin();
        var hero = Find("Hero");
        // Up to 300 frames (6 s) for some shot to hit the unmoving hero.
        for (int i = 0; i < 300 && !hero.GetComponent(typeof(Die)); i++) Engine.Frame(0.02f);
        var cam = Find("Main Camera").transform;
        var start = cam.localPosition;
        Do("wait 1.9");
        Assert.Equal(10, Pos("MenuFinish").y);
        Do("wait 0.2");
        Assert.Equal(0, Pos("MenuFinish").y);
        Do("wait 5");
        var end = cam.localPosition;
        // The camera has moved about 10.5 local units by now, and then stays still.
        Assert.InRange((end - start).magnitude, 10.4f, 10.55f);
        Do("wait 1");
        Assert.Equal(end, cam.localPosition);
    }
}
