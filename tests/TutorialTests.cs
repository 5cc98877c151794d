/*
 * Builds a stub scene wiring a TutorialManager, TipsManager, waypoint controller, player weapons
 * and two TargetManagers, then steps simulated time with Engine.Run and checks visible state at
 * each stage. The stages run from the welcome message to joystick and waypoint prompts, target
 * hits, the return to the main menu and a second manager that starts already ended.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : EngineTest
{
    [Fact]
    public void TutorialLeadsToTheTargetsAndEndsOnce()
    {
        Gen.levelNumer = 0;
        // Makes k fresh objects, all active or all inactive.
        GameObject[] G(int k, bool on = false) => Enumerable.Range(0, k).Select(_ => { var g = Obj("g"); g.SetActive(on); return g; }).ToArray();
        var s = Obj("S");
        var nt = Obj("N", s); nt.AddComponent<Animator>();
        var tx = Add<Text>(Obj("message", nt)); nt.AddComponent<Notification>();
        var m = G(10, true); var w = G(2); var u = G(6);
        var last = Obj("L", s);
        // u[2] serves as reload, zoom and skip button at once, and m[9] is both the message box
        // and one of the messages.
        Add<TutorialManager>(Obj("TM", s), ("moveJoystickObj", u[0]), ("fireButton", u[1]), ("relaodButton", u[2]), ("zoomingButton", u[2]),
            ("messageBox", m[9]), ("wayPointSystemObjs", w), ("handObj", u[3]), ("rotateJoystickObj", u[4]), ("lastTarget", last), ("skipButton", u[2]), ("messages", m));
        var tp = G(1, true)[0]; var tip = Obj("tip", tp);
        var ts = Add<TipsManager>(Obj("Tips", s), ("tips", new[] { tip }), ("arrows", new[] { u[5] }));
        var rt = Obj("R", s);
        var wc = Add<STK_WaypointController>(rt, ("arrow", G(1)[0]));
        var wp = new[] { 1, 2, 3 }.Select(i => Obj("Waypoint " + i, rt)).ToArray();
        foreach (var x in wp) x.AddComponent<STK_Waypoint>();
        var pw = Add<PlayerWeapons>(Obj("PW", s), ("weapons", G(8)));
        var p = Obj("P", null, "Player").AddComponent<BoxCollider>();
        var db = Obj("DB"); Add<PlayerDB>(db); db.SetActive(true);
        // Only the object passed as last is flagged as the last target.
        TargetManager T(GameObject g) => Add<TargetManager>(g, ("tutorialFlag", true), ("dir", TargetManager.Dir.back), ("neededRotate", -0.3f), ("lastTarget", g == last));
        var t1 = T(Obj("T", s)); T(last);
        s.SetActive(true);

        // Run times add up, so the checks below fall at 2.1, 4.1, 5.1 and 7.1 seconds.
        Engine.Run(2.1f);
        Assert.StartsWith("Welcome", tx.text);
        Engine.Run(2);
        Assert.False(tip.activeInHierarchy || tp.activeSelf);
        Assert.True(u[5].activeSelf);
        Engine.Run(1);
        Assert.DoesNotContain(m, x => x.activeSelf);
        Engine.Run(2);
        Assert.True(u[0].activeSelf);
        Assert.StartsWith("Use the joystick", tx.text);
        Assert.False(u[5].activeSelf);
        ts.ShowTip(0);
        Assert.True(tip.activeInHierarchy);

        // Sending the Player-tagged collider stands in for the player walking into the waypoint.
        wp[0].SendMessage("OnTriggerEnter", p);
        Assert.True(u[3].activeSelf && u[4].activeSelf);
        Assert.Same(wp[1].transform, wc.currentTarget);
        wp[2].SendMessage("OnTriggerEnter", p);
        Assert.Equal(PlayerWeapons.GunType.Gun, pw.gunType);
        Assert.True(pw.weapons[2].activeSelf);
        Assert.False(w[1].activeSelf);
        // Together with the next run, this brackets the fire button's appearance between 1.9 and
        // 2.1 seconds.
        Engine.Run(1.9f);
        Assert.False(u[1].activeSelf);
        Engine.Run(0.2f);
        Assert.True(u[1].activeSelf);
        Assert.False(u[0].activeSelf);

        Engine.Run(4);
        t1.SendMessage("HitMe");
        Engine.Run(1);
        Assert.Equal("Perfect shot", tx.text);
        // Unity's bool conversion makes this pass once the target has been destroyed.
        Assert.False(t1);
        last.SendMessage("HitMe");
        Engine.Run(1);
        Assert.Equal("Main Menu", Application.loadedLevelName);
        Assert.Equal(10, PlayerPrefs.GetInt("PlayerEXP"));
        var skip = Obj("Skip"); var again = Add<TutorialManager>(Obj("TM"), ("skipButton", skip));
        again.gameObject.SetActive(true);
        Assert.True(again.tutorialEnd && skip.activeSelf);
        Assert.DoesNotContain("Error:", log.ToString());
    }
}
