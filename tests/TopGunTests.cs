/*
 * Covers the Top Gun mode: the playoffs draw and menu, a player match run zone by zone, the enemy
 * soldier moving post to post and shooting his own targets, the game-over screen and the intro
 * cars. Each test builds under the shared object s. Match and Enemy set Gen and components, then
 * step once so start-up code runs before the test sends hits or triggers. Targets are hit with the
 * HitMe message, and zones are entered by sending OnCollisionEnter to the object named P.
 */
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TopGunTests : EngineTest
{
    readonly GameObject s;
    public TopGunTests() => s = Obj("S");
    /// <summary>
    /// G makes k objects named g0, g1 and so on under p with one tag. The intro test relies on that
    /// naming when it finds "g0(Clone)".
    /// </summary>
    static GameObject[] G(int k, GameObject p = null, string tag = "Untagged") => Enumerable.Range(0, k).Select(i => Obj("g" + i, p, tag)).ToArray();

    PlayoffsMenuManager Playoffs()
    {
        // The same seven textures serve as flags and as enemy flag textures, so Assert.Same can
        // identify the drawn enemy.
        var f = Enumerable.Range(0, 7).Select(_ => new Texture()).ToArray();
        var g = Obj("PM"); g.AddComponent<AudioSource>();
        UITexture U() => Obj("u").AddComponent<UITexture>();
        var pm = Add<PlayoffsMenuManager>(g, ("cupObj", Obj("c")), ("coinsBox", Obj("b")), ("flags", f), ("coinsLable", Obj("l").AddComponent<UILabel>()),
            ("winnerUITexure", U()), ("empty1", U()), ("empty2", U()), ("enemyFlag", new Material()), ("enemyFlagsTextures", f),
            ("loadingScreen", Obj("ls")), ("playerVSPlayerGrp", Obj("pv")));
        g.SetActive(true);
        Engine.Step();
        return pm;
    }

    [Fact]
    public void PlayoffsDrawTheEnemyShowCoinsAndStartTopGun()
    {
        // Country 2 with no earlier openings draws enemy 4, whose flag is flags[3], and the label
        // shows the 40 stored coins.
        Gen.Country = 2; Gen.PlayOffsOpenCounter = 0; Gen.gameOver = false;
        PlayerPrefs.SetInt("Coins", 40);
        var pm = Playoffs();
        Assert.Equal(4, Gen.enemy);
        Assert.Same(pm.flags[3], pm.enemyFlag.mainTexture);
        Assert.Equal("40", pm.coinsLable.text);
        // Top Gun loads by itself between 14.9 s and 15.1 s.
        Engine.Run(14.9f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("Top Gun", Application.loadedLevelName);
        // A second draw gives enemy 1 when empty1 shows flags[1], and 3 otherwise.
        pm = Playoffs();
        Assert.Equal(pm.empty1.mainTexture == pm.flags[1] ? 1 : 3, Gen.enemy);
        Assert.DoesNotContain("Error:", log.ToString());
    }

    /// <summary>
    /// After 15.1 s, Top Gun has already loaded only in the row that is neither game over nor with
    /// openings. Next then goes to Main Menu on game over, to Score System after two openings
    /// (copying score 9 and setting success), or to Top Gun.
    /// </summary>
    [Theory]
    [InlineData(true, 0, "Main Menu")]
    [InlineData(false, 2, "Score System")]
    [InlineData(false, 0, "Top Gun")]
    public void PlayoffsNextGoesByGameOverAndOpenings(bool over, int opened, string level)
    {
        Gen.gameOver = over; Gen.PlayOffsOpenCounter = opened; Gen.Country = 1; Gen.enemy = 3; Gen.success = false;
        var sm = Add<ScoreManager>(s); Add<TimeManager>(s); s.SetActive(true);
        var pm = Playoffs();
        sm.playerScore = 9;
        Engine.Run(15.1f);
        Assert.Equal(level == "Top Gun" ? level : "", Application.loadedLevelName);
        pm.NextButtonClicked();
        Engine.Step();
        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(level == "Score System" ? 9 : 0, Gen.score);
        Assert.Equal(level == "Score System", Gen.success);
    }

    ScoreManager sm;
    PlayerJudgeController judge;
    GameObject[] jp, wps, third;

    /// <summary>
    /// Match builds four judge positions tagged JudgePos1 to JudgePos4, a waypoint route, four
    /// waypoints, a score manager with the third soldier and one needed object, and eight weapon
    /// slots on level 1. last is the match's final target.
    /// </summary>
    void Match(TargetManager last)
    {
        Gen.levelNumer = 1;
        // The indexed Select retags the objects G created as Untagged.
        jp = G(4, s).Select((g, i) => { g.tag = "JudgePos" + (i + 1); return g; }).ToArray();
        var j = Obj("J", s); j.AddComponent<Animator>(); judge = j.AddComponent<PlayerJudgeController>();
        var rt = Obj("R", s); Add<STK_WaypointController>(rt, ("arrow", Obj("a"))); Obj("W", rt).AddComponent<STK_Waypoint>();
        Add<WayPointsManager>(s, ("wayPoints", wps = G(4)));
        third = G(2); third[1].SetActive(true);
        sm = Add<ScoreManager>(s, ("red", true), ("neededObj", new[] { third[1] }), ("thirdSoldier", third[0]), ("lastTargetmanager", last));
        Add<TimeManager>(s); Add<PlayerWeapons>(s, ("weapons", G(8)));
        Obj("P", s).AddComponent<PlayerCollisionManager>();
        s.SetActive(true);
        Engine.Step();
    }

    /// <summary>
    /// T names each target after its gun and sets its side and whether it is the last target.
    /// </summary>
    TargetManager T(string n, bool red = true, bool last = false) => Add<TargetManager>(Obj(n, s), ("targetName", n), ("red", red), ("lastTarget", last));
    ShootGunTargetManager SG(bool red = true)
    {
        // SG gives each shotgun target a SphereCollider and its own exp object.
        var g = Obj("SG", s); g.AddComponent<SphereCollider>();
        return Add<ShootGunTargetManager>(g, ("red", red), ("exp", Obj("x")));
    }
    /// <summary>
    /// Zone finds P by name, so it only works after Match has created it.
    /// </summary>
    void Zone(string n) => GameObject.Find("P").SendMessage("OnCollisionEnter", new Collision(Obj(n)));
    static void Hit(params Component[] t) { foreach (var x in t) x.SendMessage("HitMe"); }

    [Fact]
    public void PlayerWinsTheMatchWithEachGunInTurn()
    {
        var last = T("Gun", true, true);
        var m16 = new[] { T("M16"), T("M16"), T("M16") };
        m16[0].transform.position = new Vector3(3, 1, 2);
        var sg = new[] { SG(), SG() };
        var gun = Enumerable.Range(0, 11).Select(_ => T("Gun")).ToArray();
        Match(last);
        Assert.True(wps[0].activeSelf);
        Zone("M16 Zone");
        Hit(m16);
        // Three M16 hits give score 3 and 3 targets down, spawn the score effect at the first
        // target's position (3, 1, 2), move the judge to JudgePos2 and show the second waypoint.
        Assert.Equal((3, 3), (sm.playerScore, sm.playerTargetsDown));
        Assert.Equal(m16[0].transform.position, GameObject.Find("Score Effect(Clone)").transform.position);
        Assert.Same(jp[1].transform, Get(judge, "target"));
        Assert.True(wps[1].activeSelf);
        Zone("ShootGun Zone");
        Hit(sg);
        Assert.Same(jp[2].transform, Get(judge, "target"));
        Assert.True(wps[2].activeSelf);
        // 1.1 s after the shotgun hits, the third soldier is shown and the needed object hidden.
        Engine.Run(1.1f);
        Assert.True(third[0].activeSelf);
        Assert.False(third[1].activeSelf);
        Zone("Gun Zone");
        // Six of the eleven pistol targets show the fourth waypoint. The other five plus the last
        // target end the match, and Score System loads between 2.9 s and 3.1 s with success and
        // playerWinner set.
        Hit(gun.Take(6).ToArray());
        Assert.True(wps[3].activeSelf);
        Hit(gun.Skip(6).Append(last).ToArray());
        Engine.Run(2.9f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("Score System", Application.loadedLevelName);
        Assert.True(Gen.success && Gen.playerWinner);
        Assert.DoesNotContain("Error:", log.ToString());
    }

    /// <summary>
    /// A target hit in the wrong zone, or before the earlier guns are done, fails the match. Most
    /// rows load Score System between 0.9 s and 1.1 s, while the pistol hit in the Gun zone has
    /// already loaded it by 0.9 s.
    /// </summary>
    [Theory]
    [InlineData(0, "Gun Zone", true)]
    [InlineData(1, "M16 Zone", true)]
    [InlineData(1, "ShootGun Zone", true)]
    [InlineData(2, "M16 Zone", true)]
    [InlineData(2, "Gun Zone", false)]
    public void WrongGunOrOrderEndsTheMatchAsAFailure(int kind, string zone, bool late)
    {
        Gen.success = true;
        var t = new Component[] { T("M16"), SG(), T("Gun") }[kind];
        Match(T("Gun", true, true));
        Zone(zone);
        Hit(t);
        Engine.Run(0.9f);
        Assert.Equal(late ? "" : "Score System", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("Score System", Application.loadedLevelName);
        Assert.False(Gen.success);
    }

    [Fact]
    public void EnemysLastTargetLosesTheMatch()
    {
        // The enemy's last target loses the match: Game Over loads by 3.1 s, shootedTargets takes
        // the player's score of 7 and enemyShootedTargets is 17.
        var last = T("Gun", false, true);
        Match(last);
        sm.playerScore = 7;
        Hit(last);
        Engine.Run(3.1f);
        Assert.Equal("Game Over", Application.loadedLevelName);
        Assert.True(Gen.gameOver && !Gen.playerWinner);
        Assert.Equal((7, 17), (Gen.shootedTargets, Gen.enemyShootedTargets));
    }

    SoldierController so;
    Image[] icons;
    GameObject[] pos;

    /// <summary>
    /// Builds five posts tagged SoldierPos1 to SoldierPos5, all at (1, 1, 1), the soldier judge,
    /// five result icons and the soldier. The soldier gets counters 3, 2 and 6, his own targets
    /// (m16 M16 targets, two shotgun, twelve pistol and one last) and four weapon objects. A
    /// TopGunManager lists him second.
    /// </summary>
    SoldierController Enemy(int power, int m16 = 3)
    {
        Gen.levelNumer = 1; Gen.enemy = 1;
        sm = Add<ScoreManager>(s);
        var off = new Sprite();
        Add<EnemyTargetsResultManager>(s, ("offTexture", off), ("targetsTextures", icons = G(5).Select(g => g.AddComponent<Image>()).ToArray()));
        Obj("JP", s, "SoldierJudgePos");
        var j = Obj("SJ", s); j.AddComponent<Animator>(); j.AddComponent<SoldierJudgeController>();
        pos = Enumerable.Range(1, 5).Select(i => Obj("p", s, "SoldierPos" + i)).ToArray();
        // Each post gets a BoxCollider so Reach can pass it to OnTriggerEnter.
        foreach (var p in pos) { p.AddComponent<BoxCollider>(); p.transform.position = Vector3.one; }
        var g = Obj("E"); g.AddComponent<Animator>(); g.AddComponent<AudioSource>();
        var w = G(4);
        so = Add<SoldierController>(g, ("power", power), ("m16Counter", 3), ("shootGunCounter", 2), ("gunCounter", 6), ("speed", 5f), ("moveToPos1", true),
            ("pos1", pos[0].transform), ("pos2", pos[1].transform), ("pos3", pos[2].transform), ("pos4", pos[3].transform), ("pos5", pos[4].transform),
            ("m16", w[0]), ("shootGun", w[1]), ("gun", w[2]), ("tableShootGun", w[3]), ("m16Targets", Enumerable.Range(0, m16).Select(_ => T("M16", false).gameObject).ToArray()),
            ("shootGunTargets", new[] { SG(false).gameObject, SG(false).gameObject }), ("gunTargets", Enumerable.Range(0, 12).Select(_ => T("Gun", false).gameObject).ToArray()),
            ("lastTarget", T("Gun", false, true).gameObject));
        Add<TopGunManager>(s, ("soilders", new[] { Obj("o"), g }));
        s.SetActive(true);
        Engine.Step();
        return so;
    }
    /// <summary>
    /// Reach sends the post's collider straight to the soldier's OnTriggerEnter, so no movement is
    /// needed to arrive.
    /// </summary>
    void Reach(int i) => so.SendMessage("OnTriggerEnter", pos[i].GetComponent<Collider>());

    [Fact]
    public void EnemySoldierShootsHisTargetsPostByPost()
    {
        Enemy(100);
        Assert.True(so.gameObject.activeSelf);
        Reach(0);
        // At power 100, after post 1 he has 2 hits by 12.1 s and is reloading, then 3 by 16.1 s.
        // The first icon is switched to offTexture, the judge moves and moveToPos2 is set, and the
        // next step moves him.
        Engine.Run(12.1f);
        Assert.Equal(2, sm.enemyScore);
        Assert.Equal("Reload", so.GetComponent<Animator>().state);
        Engine.Run(4);
        Assert.Equal(3, sm.enemyScore);
        Assert.Same(EnemyTargetsResultManager.instance.offTexture, icons[0].sprite);
        Assert.True(SoldierJudgeController.instace.moveToTarget);
        Assert.True(so.moveToPos2);
        var at = so.transform.position;
        Engine.Step();
        Assert.NotEqual(at, so.transform.position);
        // Post 2 swaps the M16 for the shotgun and reaches 5 hits by 12.1 s, then shows the table
        // shotgun and sets moveToPos3. Post 3 gives the pistol and 11 hits by 28.1 s.
        Reach(1);
        Assert.True(so.shootGun.activeSelf && !so.m16.activeSelf);
        Engine.Run(12.1f);
        Assert.Equal(5, sm.enemyScore);
        Assert.Same(icons[0].sprite, icons[1].sprite);
        Assert.True(so.moveToPos3 && so.tableShootGun.activeSelf);
        Reach(2);
        Assert.True(so.gun.activeSelf);
        Engine.Run(28.1f);
        Assert.Equal(11, sm.enemyScore);
        Assert.Same(icons[0].sprite, icons[2].sprite);
        Assert.True(so.moveToPos4);
        Assert.DoesNotContain("Error:", log.ToString());
    }

    /// <summary>
    /// Against nine M16 targets: power 100 gives 0 errors and 8 hits, 75 gives 3 errors and 6 hits,
    /// and 50 gives 5 errors and 6 hits.
    /// </summary>
    [Theory]
    [InlineData(100, 0, 8)]
    [InlineData(75, 3, 6)]
    [InlineData(50, 5, 6)]
    public void EnemyPowerSetsHisMisses(int power, int errors, int hits)
    {
        // A fixed seed makes the power-based error count repeatable from run to run.
        Random.InitState(7);
        Enemy(power, 9);
        Assert.Equal(errors, so.errors);
        so.m16Counter = 9;
        Reach(0);
        Engine.Run(32.1f);
        Assert.Equal(hits, sm.enemyScore);
    }

    [Theory]
    [InlineData(17, "16")]
    [InlineData(12, "12")]
    public void GameOverShowsFlagsTimeTargetsAndCoins(int shot, string shown)
    {
        Gen.Country = 2; Gen.enemy = 4; Gen.playerWinner = false; Gen.shootedTargets = shot; Gen.enemyShootedTargets = 5;
        // The same private-ticks write as in the timer test gives 125.255 s, shown as "02:05.25".
        Gen.winnerStopWatch = new Stopwatch(); Set(Gen.winnerStopWatch, "_elapsed", (long)(125.255 * Stopwatch.Frequency));
        PlayerPrefs.SetInt("Coins", 30);
        Text X() => Obj("t").AddComponent<Text>();
        Image I() => Obj("i").AddComponent<Image>();
        var f = Enumerable.Range(0, 7).Select(_ => { var i = I(); i.sprite = new Sprite(); return i; }).ToArray();
        var go = Add<GameOverMenuManager>(s, ("flags", f), ("completeFlag", I()), ("incompleteFlag", I()), ("timerLable", X()),
            ("completeTargetShoot", X()), ("incomleteTargetShoot", X()), ("coinsLable", X()));
        s.SetActive(true);
        Engine.Step();
        // With the player losing, completeFlag takes the enemy's flag f[4] and incompleteFlag the
        // player's country flag f[2]. 17 targets show as 16 and 12 as 12.
        Assert.Same(f[4].sprite, go.completeFlag.sprite);
        Assert.Same(f[2].sprite, go.incompleteFlag.sprite);
        Assert.Equal("02:05.25", go.timerLable.text);
        Assert.Equal((shown, "5", "30"), (go.incomleteTargetShoot.text, go.completeTargetShoot.text, go.coinsLable.text));
        go.NextButtonClicked();
        Engine.Step();
        Assert.Equal("Score System", Application.loadedLevelName);
    }

    [Fact]
    public void IntroCarsHitTheWallFireExplodeAndLowerTheRopes()
    {
        var fan = Add<FanRotate>(Obj("f", s), ("speed", 90f));
        var sol = Obj("so");
        var rope = Add<RopeManager>(Obj("r", s), ("soldier", sol), ("speed", 0.1f));
        var u = G(3); u[0].SetActive(true);
        var car = Add<ArmerController>(Obj("C", s), ("explosion", u[0]), ("fire", u[1]), ("expPos", s.transform), ("fireObj", u[2]), ("armerControllers", new ArmerController[0]),
            ("Controller", true), ("speed", 0.5f), ("ropeManagers", new[] { rope }), ("fanRotate", new[] { fan }), ("direction", ArmerController.Direction.Right));
        // The car starts disabled, so any movement comes from IntroManager starting it: it is
        // still at the origin at 3 s and has moved forward on z by 3.1 s.
        car.enabled = false;
        Add<IntroManager>(s, ("camera", Obj("cam", s)), ("armerControllers", new[] { car }));
        s.SetActive(true);
        Engine.Run(3);
        Assert.Equal(Vector3.zero, car.transform.position);
        Engine.Run(0.1f);
        Assert.True(car.transform.position.z > 0);
        // Hitting the wall freezes the car and the fan. The fire object flashes on and then off
        // within nine steps.
        car.SendMessage("OnCollisionEnter", new Collision(Obj("MilatryCarWall")));
        var at = (car.transform.position, fan.transform.rotation);
        var flash = Enumerable.Range(0, 9).Select(_ => { Engine.Step(); return u[2].activeSelf; }).ToArray();
        Assert.Equal(at, (car.transform.position, fan.transform.rotation));
        Assert.Contains(true, flash);
        Assert.Contains(false, flash.SkipWhile(f => !f));
        // About 3 s later the ropes start lowering and grow in scale, the fire is shown and the
        // explosion object is cloned. After 5 s more the soldier is shown and the ropes stop.
        Engine.Run(2.9f);
        Assert.True(rope.move);
        var y = rope.transform.localScale.y;
        Engine.Run(1);
        Assert.True(rope.transform.localScale.y > y);
        Assert.True(u[1].activeSelf && GameObject.Find("g0(Clone)"));
        Engine.Run(5);
        Assert.True(sol.activeSelf && !rope.move);
        // Hitting the Top Gun wall puts the car back at the origin.
        car.SendMessage("OnCollisionEnter", new Collision(Obj("Top Gun Wall")));
        Assert.Equal(Vector3.zero, car.transform.position);
    }
}
