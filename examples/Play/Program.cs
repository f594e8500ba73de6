// The host's part, in Unity's place: builds the scene that Unity would load and runs frames of
// 0.02 s on typed commands (wait S, axis H V, key, click X Y, joystick X Y, joystick end).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Setting the invariant culture makes the interpolated numbers in State print with a '.' decimal
// point on any machine, as the Vector3 text already does.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// Either flag may stand anywhere among the arguments; "lang" wins over "android", which only sets
// the hero's Control.android.
if (args.Contains("lang")) Level.Lang();
else Level.Build(args.Contains("android"));
string line;
// A state block is printed after every input line, even one Do does not recognise, until input
// ends.
while ((line = Console.ReadLine()) != null)
{
    Level.Do(line);
    Console.WriteLine(Level.State());
}

public static class Level
{
    public static void Build(bool android)
    {
        // Reset first, so a repeated Build (each test calls it) starts from an empty scene with
        // time 0, no held axes and no stored prefs.
        Engine.Reset();
        // The ground box is 1 thick and centred at y -0.5, so its top lies at y 0, where the
        // hero's feet are.
        Box(Obj("ground", 5, -0.5f, -5, null, "ground"), false, 40, 1, 40);
        var hero = Box(Obj("Hero", 5, 0, -5), false);
        var control = hero.AddComponent<Control>();
        control.speed = 5;
        control.addspeed = 1;
        control.android = android;
        var skin = Obj("skin", 0, 0, 0, hero).AddComponent<Animation>();
        skin.AddClip("orc_walk");
        skin.AddClip("orc_idle");
        // The pointer and the camera rig start over the hero's spot (5, 0, -5).
        Obj("point", 0, 0, 0, Obj("MovePointer", 5, 0, -5));
        var rig = Obj("CameraRig", 5, 0, -5);
        rig.AddComponent<CameraPointer>();
        // The camera sits 10 up and 7 back from its rig and is pitched 55 degrees down toward it.
        var cam = Obj("Main Camera", 0, 10, -7, rig, "MainCamera");
        cam.AddComponent<Camera>();
        cam.transform.localEulerAngles = new Vector3(55, 0, 0);
        Obj("bps", 3, 0, 0).AddComponent<SpriteRenderer>();
        Obj("TIMER", 0, 0, 0);
        Obj("MenuFinish", 0, 10, 0).AddComponent<MoveZet>().spd = 1;

        // What the shots copy, and what they copy it from.
        var boom = Box(Prefab("explosion", "enemy"), true, 2, 2, 2);
        Box(Obj("Mine", 15, 0, -5), true).AddComponent<OnMine>().expl = boom;
        Obj("Dunger", 15, 0, -8);
        // Prefabs stay out of Live and Find, so their scripts never run; Copy does not carry the
        // prefab flag, so only Instantiate's clones take part in play.
        var shot = Box(Prefab("bullet", "enemy"), true, 0.3f, 0.3f, 0.3f);
        shot.AddComponent<OnStandartBullet>().speed = 4;
        var slow = Prefab("slow");
        slow.AddComponent<OnSlowBullet>();
        var lob = Prefab("minebullet");
        lob.AddComponent<OnMineBullet>();
        Obj("skin", 0, 0, 0, lob);
        var splash = Prefab("splash");
        splash.AddComponent<OnSplash>().expl = boom;
        Obj("skin", 0, 0, 0, splash);
        var laser = Prefab("laser");
        laser.AddComponent<OnLaser>().rotate = true;
        Obj("laserpoint", 0, 0, 10, laser);
        Obj("marker", 0, 0, 0, laser);
        // The beam spans local z 0 to 12 in front of the laser (centre 6, length 12) and is tagged
        // enemy, so touching it ends the run.
        Box(Obj("lighting", 0, 1, 6, laser, "enemy"), true, 0.2f, 1.5f, 12);
        var monster = Box(Prefab("monster", "enemy"), true, 0.8f, 0.8f, 0.8f);
        monster.AddComponent<MonsterForYou>().speed = 1.5f;
        Obj("pos", 0, 0, 0, monster);

        var logic = Obj("GameLogic", 0, 0, 0).AddComponent<GameLogic>();
        // Every tower fires through a StandartBullet holding one prefab and is turned toward the
        // hero's starting spot; for example, StandartTower at (5, 0, 5) faces -z.
        logic.Tower = new[] { Tower("StandartTower", 5, 5, shot, hero), Tower("SlowTower", 13, 5, slow, hero), Tower("MineTower", 13, -15, lob, hero),
            Tower("SplashTower", 5, -15, splash, hero), Tower("LaserTower", -3, -5, laser, hero), Tower("MonsterTower", -3, 5, monster, hero) };
        // The tower's index, and a hundredth of the seconds to the next.
        logic.TowerDelay = new[] { 0.03f, 1.03f, 2.03f, 3.03f, 4.03f, 5.03f };

        // OnHero recognises bonuses by the clone names "Name(Clone)", so these four names must
        // match its checks.
        Obj("BonusGeneration", 0, 0, 0).AddComponent<_BonusGeneration>().bonuses = new[] { "BonusRunning", "BonusTime", "BonusGod", "BonusShield" }.Select(name =>
        {
            var bonus = Box(Prefab(name), true, 0.5f, 0.5f, 0.5f);
            bonus.AddComponent<BonusDestroy>();
            bonus.AddComponent<RotateY>();
            return bonus;
        }).ToArray();
        // The shield is a prefab too: OnHero instantiates it at the hero when a BonusShield is
        // taken.
        var shield = Box(Prefab("shield"), false, 1.6f, 1.6f, 1.6f);
        shield.AddComponent<OnShield>();
        hero.AddComponent<OnHero>().shield = shield;
    }

    // The language screen; the buttons lie at screen points (-2, 0) and (2, 0).
    public static void Lang()
    {
        Engine.Reset();
        // The camera keeps the identity rotation, so a click at (x, y) casts from (x, y, 0) along
        // +z.
        var cam = Obj("Main Camera", 0, 0, 0, null, "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<ChangeLang>();
        cam.AddComponent<AudioSource>();
        Obj("bp", 0, 0, 1).AddComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
        // Raycast skips triggers, so the buttons are solid boxes; each unit box catches clicks
        // strictly within 0.5 of its x and y, e.g. x from 1.5 to 2.5 for "rus".
        Box(Obj("eng", -2, 0, 5, null, "button"), false);
        Box(Obj("rus", 2, 0, 5, null, "button"), false);
    }

    public static void Do(string line)
    {
        // Repeated spaces are dropped; a blank line gives no first word and does nothing.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A missing or non-numeric argument throws here, and nothing in the input loop catches it.
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        var hero = GameObject.Find("Hero");
        switch (w.FirstOrDefault())
        {
            case "wait":
                // Seconds become whole 0.02 s frames by rounding: "wait 1.1" runs 55 frames, and
                // "wait 0.01" rounds 0.5 to even, which is 0 frames.
                for (int i = 0; i < Math.Round(F(1) / 0.02f); i++) Engine.Frame(0.02f);
                break;
            case "axis":
                // Axis values stay held across later commands until the next "axis".
                Input.axes["Horizontal"] = F(1);
                Input.axes["Vertical"] = F(2);
                break;
            case "key":
                // The key and the mouse button are down for exactly one frame, so each command is
                // one press.
                Input.anyKey = true;
                Engine.Frame(0.02f);
                Input.anyKey = false;
                break;
            case "click":
                Input.mousePosition = new Vector3(F(1), F(2), 0);
                Input.mouseDown = true;
                Engine.Frame(0.02f);
                Input.mouseDown = false;
                break;
            // The guarded case must come first; a bare "joystick" with no argument throws on w[1].
            case "joystick" when w[1] == "end":
                // Joystick messages go straight to the hero's scripts between frames and are
                // dropped once no active Hero exists.
                hero?.SendMessage("On_JoystickMoveEnd");
                break;
            case "joystick":
                hero?.SendMessage("On_JoystickMoveStart");
                hero?.SendMessage("On_JoystickMove", new MovingJoystick { joystickAxis = new Vector2(F(1), F(2)) });
                break;
        }
    }

    public static string State()
    {
        var s = $"t {Time.time:F2} timeScale {Time.timeScale:F2}";
        var hero = GameObject.Find("Hero");
        if (hero)
        {
            var c = (Control)hero.GetComponent(typeof(Control));
            // On the language screen there is no Hero, so this part is skipped.
            s += $" hero {hero.transform.position} speed {c.speed:F2} addspeed {c.addspeed:F2} clip {c.anim?.playing}";
        }
        if (Application.loadedLevelName != null) s += " level " + Application.loadedLevelName;
        // Active objects are listed one per line in creation order; prefabs and objects under
        // inactive parents are left out.
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy)) s += $"\n  {o.name} {o.transform.position}";
        return s;
    }

    static GameObject Obj(string name, float x, float y, float z, GameObject parent = null, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        // The parent is set while the object is still at the origin, so the position set next is
        // local to the parent.
        if (parent) o.transform.parent = parent.transform;
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    static GameObject Prefab(string name, string tag = "Untagged")
    {
        var o = Obj(name, 0, 0, 0, null, tag);
        o.prefab = true;
        return o;
    }

    static GameObject Box(GameObject o, bool trigger, float x = 1, float y = 1, float z = 1)
    {
        // The collider is a unit cube scaled by localScale.
        o.AddComponent<Collider>().isTrigger = trigger;
        o.transform.localScale = new Vector3(x, y, z);
        return o;
    }

    static GameObject Tower(string name, float x, float z, GameObject bullet, GameObject hero)
    {
        // Towers are 1 by 3 by 1 solid boxes.
        var tower = Box(Obj(name, x, 0, z), false, 1, 3, 1);
        tower.AddComponent<StandartBullet>().bullet = bullet;
        tower.transform.LookAt(hero.transform);
        return tower;
    }
}
