/*
 * Builds a Gun Gantlet level scene and drives it through play, the weapon hand-over, the results
 * menu and retries. Level creates named children under one root and wires them into the movement,
 * soldier, score, weapons and tween components with name and value pairs. It activates the root
 * and steps once. The tests then send triggers, taps and swipes through SendMessage and Input and
 * advance time with Engine.Step or Engine.Run. They check active flags, agent speeds, label text,
 * the loaded scene name and the shared log. Gen statics and PlayerPrefs carry level number,
 * country and scores between components, so each test sets the ones it reads before building.
 */
using UnityEngine;
using Xunit;

public class GunGantletTests : EngineTest
{
    /// <summary>
    /// Shared between Level and the tests; every Level call assigns them afresh, so a test reads
    /// only the scene it built.
    /// </summary>
    GameObject lv, msg, bl, sl, need, pl, sd, gun;
    /// <summary>
    /// Eight weapon slots of which Level fills only 2, 3 and 7; the rest stay null. The checkpoint
    /// theory indexes this array with its expected slot.
    /// </summary>
    GameObject[] ws = new GameObject[8];
    NavMeshAgent pa;
    PostionTweenManager tw;

    /// <summary>
    /// Each call makes a new object with a box collider; the object's name is all that tells the
    /// triggers sent by the tests apart.
    /// </summary>
    static Collider C(string n) => Obj(n).AddComponent<BoxCollider>();
    /// <summary>
    /// Press at x0, step, release at x1, step, both at y 360, so press and release fall in separate
    /// frames. Swipe(400, 900) goes right and Swipe(900, 400) goes left.
    /// </summary>
    static void Swipe(float x0, float x1)
    {
        Input.PressMouse(0, new Vector3(x0, 360, 0)); Engine.Step();
        Input.ReleaseMouse(0, new Vector3(x1, 360, 0)); Engine.Step();
    }

    void Level()
    {
        // Level number 2 is the one RetryReloadsTheLevel maps to the "Gun Gantlet" scene.
        Gen.levelNumer = 2;
        lv = Obj("Level");
        Add<TimeScaleManager>(Obj("TSM", lv));
        Add<SwipeDetector>(Obj("Swipe", lv));
        // O parents under the level root and sets the active flag; the objects made with false
        // start hidden so the tests can see them turned on later.
        GameObject O(string n, bool on = true) { var g = Obj(n, lv); g.SetActive(on); return g; }
        bl = O("L"); var br = O("R"); sl = O("SL", false); msg = O("Msg", false); need = O("Need", false);
        // The weapons sit in slots 2, 3 and 7, the slots the checkpoint theory expects for indexes
        // 0, 1 and 2.
        ws[2] = gun = O("Gun", false); ws[3] = O("SG", false); ws[7] = O("M16", false);
        var cam = O("Cam"); Add<PlayerWeapons>(cam, ("weapons", ws));
        Add<ScoreManager>(O("Score"), ("neededObj", new[] { need }));
        // T0 at (5, 0, 5) serves as all four soldier targets, and the main test expects the player
        // there after the hand-over. e is an empty array used as neededObjs for both components.
        var t = O("T0").transform; t.position = new Vector3(5, 0, 5); var e = new GameObject[0];
        sd = O("Soldier", false); sd.AddComponent<NavMeshAgent>();
        pl = O("Player"); pa = pl.AddComponent<NavMeshAgent>();
        // tw is kept so the main test can check that the tween speed drops to 0 at the left
        // trigger.
        Add<GunGantletPlayerMovement>(pl, ("thirdSoldier", sd), ("thirdSoldierCam", O("SCam", false)),
            ("swipeLeftObj", sl), ("timeScaleButtonL", bl), ("timeScaleButtonR", br),
            ("textMeshMessage", msg.AddComponent<TextMesh>()), ("target", O("Goal").transform),
            ("neededObjs", e), ("postionTweenManager", tw = Add<PostionTweenManager>(O("Tween"), ("speed", 1f))));
        Add<ThirdSoldierManager>(sd, ("timeScaleInputButtonL", bl), ("timeScaleInputButtonR", br), ("cam", cam),
            ("player", pl), ("neededObjs", e), ("scopeTexture", O("Scope")),
            ("targets", new[] { t, t, t, t }), ("powerBar", O("Bar")));
        // The root is turned on only after every component and field is set, and one step follows
        // before any assertion.
        lv.SetActive(true);
        Engine.Step();
    }

    [Fact]
    public void RunTapSwipeHandOverGunAndEnd()
    {
        Level();
        // The player agent starts at speed 1.
        Assert.Equal(1, pa.speed);
        TimeScaleManager.instance.RightHandClicked();
        // A right-hand tap gives 3.5 at 0.4 s, and by 0.6 s the speed is back to 1, so the boost
        // lasts less than 0.6 s.
        Engine.Run(0.4f); Assert.Equal(3.5f, pa.speed);
        Engine.Run(0.2f); Assert.Equal(1, pa.speed);
        var lt = C("Left Trigger");
        pl.SendMessage("OnTriggerEnter", lt);
        // One second after the left trigger the player crawls at 0.1 with "Swipe Left" shown; the
        // swipe object is on, the left time button is off and the tween is stopped.
        Engine.Run(1); Assert.Equal((0.1f, "Swipe Left"), (pa.speed, msg.GetComponent<TextMesh>().text));
        Assert.True(msg.activeSelf && sl.activeSelf && !bl.activeSelf && tw.speed == 0);
        // A right swipe is the wrong direction: the message stays and "Shake" is logged. The left
        // swipe that follows clears the message and restores the time button.
        Swipe(400, 900); Assert.True(msg.activeSelf && log.ToString().Contains("Shake"));
        Swipe(900, 400); Assert.True(!msg.activeSelf && !sl.activeSelf && bl.activeSelf);
        pl.SendMessage("OnTriggerExit", lt);
        // The last maze trigger swaps control: the soldier is shown and the player hidden.
        pl.SendMessage("OnTriggerEnter", C("Last Maze Trigger")); Assert.True(sd.activeSelf && !pl.activeSelf);
        Engine.Run(1);
        // The soldier's "3 Pos" trigger moves the player to the T0 position, hides the soldier,
        // shows the needed object and hides the left time button.
        sd.SendMessage("OnTriggerEnter", C("3 Pos")); Assert.Equal(new Vector3(5, 0, 5), pl.transform.position);
        Assert.True(!sd.activeSelf && need.activeSelf && !bl.activeSelf);
        // The gun is still hidden one step after the hand-over and shown on the second step, with
        // the weapon type set to Gun.
        Engine.Step(); Assert.False(gun.activeSelf);
        Engine.Step(); Assert.True(pl.activeSelf && gun.activeSelf && PlayerWeapons.instance.gunType == PlayerWeapons.GunType.Gun);
        pl.SendMessage("OnTriggerEnter", C("Last Maze Trigger"));
        // With the player back, the soldier's last-point trigger loads the results scene on the
        // next step.
        sd.SendMessage("OnTriggerEnter", C("Gun Gantlet Last Point"));
        Engine.Step(); Assert.Equal("LevelsResult", Application.loadedLevelName);
        // Anything logged with "Error:" during the run fails the test.
        Assert.DoesNotContain("Error:", log.ToString());
    }

    [Theory]
    [InlineData(0, 2)]
    [InlineData(1, 3)]
    [InlineData(2, 7)]
    public void EachCheckpointHandsItsGun(int i, int w)
    {
        Level();
        // Index 0, 1 and 2 on the soldier manager pick weapon slots 2, 3 and 7 at the hand-over;
        // two steps are needed, as in the main test.
        Set(sd.GetComponent<ThirdSoldierManager>(), "index", i);
        pl.SendMessage("OnTriggerEnter", C("Last Maze Trigger"));
        sd.SendMessage("OnTriggerEnter", C("3 Pos"));
        Engine.Step(2); Assert.True(ws[w].activeSelf);
    }

    [Fact]
    public void ResultsScoresAndCoins()
    {
        // Country 2 and four shot targets are read by the results menu; 4 appears in the second
        // score label.
        Gen.Country = 2; Gen.shootedTargets = 4;
        PlayerPrefs.SetInt("Coins", 10);
        UILabel[] s = null; UILabel c = null; GameObject m = null, coin = null;
        // The builder runs when "LevelsResult" loads, so the labels and coin exist only after
        // LoadLevel and a step.
        Engine.Scene("LevelsResult", () =>
        {
            m = Obj("Menu");
            s = new[] { Add<UILabel>(Obj("A", m)), Add<UILabel>(Obj("B", m)), Add<UILabel>(Obj("C", m)) };
            c = Add<UILabel>(Obj("Coins", m));
            m.AddComponent<AudioSource>();
            Add<GunGantletResultMenuManager>(m, ("countriesScoresText", s), ("coinsLable", c));
            coin = Obj("Coin", m);
            Add<ResultCoinManager>(coin, ("target", Obj("Coin Texture", m).transform));
            m.SetActive(true);
        });
        Application.LoadLevel("LevelsResult");
        // The first score label holds a number from 7 to 15, not a fixed value.
        Engine.Step(2); Assert.InRange(int.Parse(s[0].text), 7, 15);
        Assert.Equal(("4", "10"), (s[1].text, c.text));
        // The coin reaching its texture adds one coin, 10 to 11 in both PlayerPrefs and the label.
        // The sound is logged once and the coin object is destroyed, so !coin is true.
        coin.SendMessage("OnTriggerEnter", C("Coin Texture"));
        Engine.Step(); Assert.Equal((11, "11"), (PlayerPrefs.GetInt("Coins"), c.text));
        Assert.True(log.ToString().Contains("Playing once  on Menu") && !coin);
        // Next goes back to "Main Menu" on the next step.
        m.GetComponent<GunGantletResultMenuManager>().NextButtonClicked();
        Engine.Step(); Assert.Equal("Main Menu", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(2, "Gun Gantlet")]
    [InlineData(3, "Desert Street Shoot")]
    [InlineData(4, "AirBus")]
    [InlineData(5, "Hostage")]
    [InlineData(6, "IronMan")]
    public void RetryReloadsTheLevel(int n, string l)
    {
        // Retry needs no wired fields; level numbers 2 to 6 each reload their own scene.
        Gen.levelNumer = n;
        Add<GunGantletResultMenuManager>(Obj("Menu")).RetryButtonClicked();
        Engine.Step(); Assert.Equal(l, Application.loadedLevelName);
    }
}
