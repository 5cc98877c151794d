/*
 * Drives the desert street levels through their scene scripts. Intro builds the shooting intro, in
 * which named triggers on the runner show prompts, and taps or swipes release it. The runner's
 * part ends with a hand-over to a soldier that walks its own targets. Separate tests cover the
 * swinging progress slider and the falling and rising targets that end in the score scene.
 */
using UnityEngine;
using Xunit;

public class DesertStreetTests : EngineTest
{
    GameObject root, run, door, spr, up, low, crawl, need, sd;
    NavMeshAgent a;
    Camera cam;
    UITexture tl, tr;
    Texture tx = new Texture();

    /// <summary>
    /// Simulates entering a trigger by sending a fresh collider whose object carries the given
    /// name.
    /// </summary>
    static void T(GameObject g, string n) => g.SendMessage("OnTriggerEnter", Obj(n).AddComponent<BoxCollider>());
    /// <summary>
    /// Presses at y0 and releases at y1 at the same x, stepping after each so the swipe detector
    /// sees both events.
    /// </summary>
    static void Swipe(float y0, float y1)
    {
        Input.PressMouse(0, new Vector3(640, y0, 0)); Engine.Step();
        Input.ReleaseMouse(0, new Vector3(640, y1, 0)); Engine.Step();
    }

    void Intro()
    {
        Gen.levelNumer = 3;
        var lv = Obj("Level");
        GameObject O(string n, bool on = true, GameObject p = null) { var g = Obj(n, p ?? lv); g.SetActive(on); return g; }
        Add<TimeScaleManager>(O("TSM"));
        var sw = Add<SwipeDetector>(O("Swipe")); sw.enabled = false;
        door = O("Door"); door.AddComponent<Animation>(); door.AddComponent<AudioSource>();
        spr = O("Door Sprite", false); Add<DoorSpriteManager>(O("Tap", true, spr), ("door", door));
        up = O("Up", false); low = O("Low", false); crawl = O("Crawl", false); need = O("Need", false);
        sd = O("Soldier", false); sd.AddComponent<NavMeshAgent>();
        Add<ThirdSoldierManager>(sd, ("timeScaleInputButtonL", O("BL")), ("timeScaleInputButtonR", O("BR")),
            ("neededObjs", new GameObject[0]), ("scopeTexture", O("Scope")), ("powerBar", O("Bar")),
            ("targets", new[] { O("T0").transform, O("T1").transform }));
        root = Obj("Player Root"); run = Obj("Runner", root); a = run.AddComponent<NavMeshAgent>();
        var c = Obj("Cam", run); c.transform.localPosition = new Vector3(0, 2, 0); cam = c.AddComponent<Camera>();
        tl = Add<UITexture>(O("L"), ("mainTexture", tx)); tr = Add<UITexture>(O("R"), ("mainTexture", tx));
        Add<DesertStreetShootIntroPlayerManager>(run, ("thirdSoldier", sd), ("myCam", cam), ("crawlObj", crawl),
            ("neededObjs", new[] { need }), ("doorSprite", spr), ("upperArrow", up), ("lowerArrow", low), ("cam", c),
            ("camButtonPos", O("Low Pos").transform), ("timeScaleButtonL", tl), ("timeScaleButtonR", tr),
            ("CrawelTexture", new Texture()), ("target", O("Goal").transform), ("swipeDetector", sw));
        // The player root has no parent, so it is built inactive and must be activated on its own.
        lv.SetActive(true); root.SetActive(true);
        Engine.Step();
    }

    [Fact]
    public void IntroDoorSwipesCrawlAndHandOver()
    {
        Intro();
        T(run, "Trigger 1"); Assert.True(spr.activeSelf && a.speed == 0);
        spr.transform.GetChild(0).SendMessage("OnMouseDown");
        // Tapping the sprite's child must start the door animation and hide the sprite.
        Assert.True(door.GetComponent<Animation>().isPlaying && log.ToString().Contains("Playing  on Door") && !spr.activeSelf);
        T(run, "Trigger 2"); Assert.True(up.activeSelf && a.speed == 0.35f);
        Swipe(100, 400); Assert.True(!up.activeSelf && a.speed == 2.3f);
        // Trigger 6 puts the same new texture on both time-scale buttons and stops the runner.
        T(run, "Trigger 6"); Assert.True(tl.mainTexture == tr.mainTexture && tl.mainTexture != tx && a.speed == 0);
        // A downward swipe enters the crawl view, which narrows the camera to 40 degrees and moves
        // it to the runner's origin.
        Swipe(400, 100); Assert.True(crawl.activeSelf && cam.fieldOfView == 40 && cam.transform.localPosition == Vector3.zero);
        // Trigger 7 undoes every crawl change: the camera is back at 60 degrees and its offset of
        // 2 up, and the original button texture returns.
        T(run, "Trigger 7"); Assert.True(!crawl.activeSelf && !low.activeSelf && tl.mainTexture == tx && cam.fieldOfView == 60 && a.speed == 5.5f
            && cam.transform.localPosition == new Vector3(0, 2, 0));
        // Trigger 9 swaps the runner for the soldier, which has already moved to its second
        // target.
        T(run, "Trigger 9"); Assert.True(!run.activeSelf && sd.activeSelf && ThirdSoldierManager.instance.index == 1);
        T(sd, "DesertLastPoint");
        // The root object is destroyed one step after the soldier reaches the last point.
        Engine.Step(); Assert.True(need.activeSelf && !root);
        Assert.DoesNotContain("Error:", log.ToString());
    }

    [Theory]
    [InlineData("Trigger 2", 100, 0.35f)]
    [InlineData("Trigger 4", 300, 0.8f)]
    public void UpSwipeSpeedByTrigger(string t, float len, float v)
    {
        Intro();
        T(run, t);
        Swipe(100, 100 + len); Assert.Equal(v, a.speed);
    }

    [Fact]
    public void ProgressSliderSwingsAndStops()
    {
        Intro();
        var ui = Obj("UI"); var sl = Obj("Slider", ui);
        var u = sl.AddComponent<UISlider>(); var p = Add<ProgressInputManager>(sl, ("speed", 0.25f));
        ui.SetActive(true);
        // The values match a step of 0.25 each frame: four steps take the slider from 0 to 1, and
        // five more go 0.75, 0.5, 0.25, 0, 0.25.
        Engine.Step(4); Assert.Equal(1, u.value);
        Engine.Step(5); Assert.Equal(0.25f, u.value);
        p.StopButtonClicked();
        // After stop the value is frozen; the UI hides within the next 6 steps, and the runner's
        // speed is set between 23 and 25 steps after the stop.
        Engine.Step(5); Assert.True(ui.activeSelf && u.value == 0.25f);
        Engine.Step(6); Assert.False(ui.activeSelf);
        Engine.Step(12); Assert.NotEqual(2.3f, a.speed);
        Engine.Step(3); Assert.Equal(2.3f, a.speed);
    }

    [Fact]
    public void TargetsFallRiseThenRandomOnesEnd()
    {
        // Gen.success starts false, so the later assert shows that the level itself sets it.
        Gen.levelNumer = 3; Gen.success = false;
        var lv = Obj("Level");
        Add<TimeManager>(Obj("Time", lv));
        Add<ScoreManager>(Obj("Score", lv), ("playerTargetsDown", 5));
        TargetManager T() => Add<TargetManager>(Obj("T", lv), ("neededRotate", .7f));
        var t = new[] { T(), T() };
        Add<DesertStreetsPartsManager>(Obj("Parts", lv), ("targetsManager", t));
        lv.SetActive(true);
        // Run times add up: the first target falls between 7.9 and 8.5 and tips past the 0.7
        // rotation it needs; the second falls between 17.9 and 18.1.
        Engine.Run(7.9f); Assert.False(t[0].fall);
        Engine.Run(0.6f); Assert.True(t[0].fall && t[0].transform.rotation.x > .7f && !t[0].enabled);
        Engine.Run(4.6f); Assert.True(t[0].dir == TargetManager.Dir.Left && t[0].transform.rotation.x < -.9f);
        Engine.Run(4.8f); Assert.False(t[1].fall);
        Engine.Run(0.2f); Assert.True(t[1].fall);
        Engine.Run(8); Assert.Contains(t, x => x.dir == TargetManager.Dir.Right);
        Engine.Run(3.9f); Assert.Equal("", Application.loadedLevelName);
        // The score scene loads between 30.0 and 30.2, carrying over the 5 targets down from the
        // score manager.
        Engine.Run(0.2f); Assert.Equal("Score System", Application.loadedLevelName);
        Assert.True(Gen.success && Gen.TargetsDown == 5);
        Assert.DoesNotContain("Error:", log.ToString());
    }
}
