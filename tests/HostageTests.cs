/*
 * Plays the Hostage level's two missions on scenes built with the shared level helpers. The push
 * test goes through the intro and its skip, picks the push mission and waits out the intro camera.
 * It then checks the team agent's speed after hand taps and the SpeedUp trigger, and that the
 * EndTarget trigger stores score and success and loads the score scene. The shoot theory sets the
 * remaining target counter and checks whether the waypoint route or the third soldier takes over.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HostageTests : LevelTest
{
    [Fact]
    public void PushMissionPushesTheCarToTheEnd()
    {
        // Level number 5 is the one that loads "Hostage".
        Gen.levelNumer = 5;
        var L = Obj("L");
        // Each call gives a new child transform, so every wheel and tp field gets its own.
        Transform T() => Obj("t", L).transform;
        Add<TimeScaleManager>(L); var tm = Add<TimeManager>(L);
        var msg = Note(L);
        GameObject i = Obj("I", L), ui = Obj("U", L), sc = Obj("S", L), pc = Obj("P", L), pg = Obj("G", L), cam = Obj("C", L), team = Obj("T", L), ic = Obj("IC", L);
        var hs = Add<HostageSceneManager>(L, ("introUI", i), ("playerUI", ui));
        var ag = Add<NavMeshAgent>(team); Animator a = Add<Animator>(ic), b = Add<Animator>(pg);
        var t0 = T(); t0.position = Vector3.one;
        Add<HostageTeamManager>(team, ("wheel1", T()), ("wheel2", T()), ("wheel3", T()), ("wheel4", T()), ("playerAC1", a), ("playerAC2", b), ("Target", new[] { t0 }), ("tp1", T()), ("tp2", T()));
        var sel = Add<SelectionScreenManager>(L, ("selectionCanvas", sc), ("playerCanvas", pc), ("playerGroup", pg), ("playerCanvesShoot", i), ("playerCanvesPush", pc), ("pushCamera", cam), ("navMesh", ag));
        // The intro camera's 2 s is why the test waits 2.1 s before expecting it hidden and the
        // team moving.
        Add<IntroCamManager>(ic, ("neededObjs", new GameObject[0]), ("neededTime", 2f));
        var tx = Add<Text>(L); Add<PushPlayerUIManager>(L, ("timer", tx));
        // The push canvas and camera start hidden so the mission choice can be seen turning them
        // on.
        pc.SetActive(false); cam.SetActive(false);
        L.SetActive(true);
        Engine.Step();
        Assert.True(i.activeSelf && !ui.activeSelf);
        hs.SkipButtonClicked();
        Assert.True(ui.activeSelf && !i.activeSelf);
        sel.PushCarMissionSelected(); tm.StartHostageTimer();
        // The push mission stores 2 under "Hostage" and swaps the selection canvas and player
        // group for the push canvas and camera.
        Assert.True(PlayerPrefs.GetInt("Hostage") == 2 && cam.activeSelf && pc.activeSelf && !sc.activeSelf && !pg.activeSelf);
        Assert.StartsWith("Press Run", msg.text);
        Engine.Run(2.1f);
        // After the intro the first player animator has Start set and the agent heads for t0 at
        // the base speed of 0.3.
        Assert.True(!ic.activeSelf && a.GetBool("Start") && ag.destination == t0.position && ag.speed == 0.3f);
        sel.RightHandClicked();
        // A hand tap raises the speed to 0.8, and 1.1 s later it is back at the 0.3 base; the left
        // hand does the same.
        Assert.Equal(0.8f, ag.speed);
        Engine.Run(1.1f);
        Assert.Equal(0.3f, ag.speed);
        sel.LeftHandClicked();
        Assert.Equal(0.8f, ag.speed);
        team.SendMessage("OnTriggerEnter", C("SpeedUp"));
        Engine.Run(1.1f);
        // After the SpeedUp trigger the base is 0.5. A tap then gives 1.2 and sets the second
        // player animator's speed to 1.5.
        Assert.Equal(0.5f, ag.speed);
        sel.RightHandClicked();
        Assert.True(ag.speed == 1.2f && b.speed == 1.5f);
        // The timer shows two digits, a colon, two digits, a dot and two digits.
        Assert.Matches(@"^\d\d:\d\d\.\d\d$", tx.text);
        team.SendMessage("OnTriggerEnter", C("EndTarget"));
        Engine.Step();
        // EndTarget scores 200, sets success and loads "Score System".
        Assert.True(Application.loadedLevelName == "Score System" && Gen.score == 200 && Gen.success);
        Assert.DoesNotContain("Error:", log.ToString());
    }

    [Theory]
    [InlineData(11, false)]
    [InlineData(0, true)]
    public void ShootMissionCountsTargetsDownToTheWaypointAndTheThirdSoldier(int left, bool third)
    {
        Gen.levelNumer = 5;
        var L = Obj("L");
        GameObject w = Obj("W", L), s = Obj("S", L), g = Obj("G", L), c = Obj("C", L), d = Obj("D", L);
        s.SetActive(false); d.SetActive(false);
        // c fills several fields, so hiding the selection canvas hides all of them.
        var sel = Add<SelectionScreenManager>(L, ("selectionCanvas", c), ("playerCanvas", c), ("playerGroup", s), ("playerCanvesShoot", s), ("pushCamera", c), ("speedUpGameObject", c));
        Route(L, g, w);
        var sm = Add<ScoreManager>(L, ("neededObj", new[] { g }), ("thirdSoldier", d));
        L.SetActive(true);
        sel.ShootTargetsMissionSelected();
        Assert.True(PlayerPrefs.GetInt("Hostage") == 1 && s.activeSelf && !c.activeSelf);
        // Within 1.2 s the counter drops by one. From 11 it reaches 10 and the waypoint and g stay
        // shown; from 0 it reaches -1, the third soldier is shown and both are hidden.
        sm.hostageTargetsCounter = left;
        Engine.Run(1.2f);
        Assert.Equal(third ? -1 : 10, sm.hostageTargetsCounter);
        Assert.True(w.activeSelf != third && d.activeSelf == third && g.activeSelf != third);
    }
}
