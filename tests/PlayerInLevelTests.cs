/*
 * Builds a level with waypoints, three weapon slots and the collision manager, then sends
 * OnCollisionEnter carrying objects named after zones. Each test checks what that zone name does.
 * What a zone does also depends on Gen.levelNumer, which Build sets, so the theories vary level
 * and zone together.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerInLevelTests : LevelTest
{
    /// <summary>
    /// g has eight entries, but Build fills only indexes 2, 3 and 7; the rest stay null in the
    /// weapons array.
    /// </summary>
    GameObject p, a; GameObject[] w, g = new GameObject[8]; ScoreManager sm; Text m;

    void Build(int level)
    {
        Gen.levelNumer = level;
        var L = Obj("L");
        Add<TimeManager>(L); Add<InputControl>(L);
        m = Note(L);
        a = Route(L, w = new[] { Obj("0", L), Obj("1", L), Obj("2", L) });
        sm = Add<ScoreManager>(L, ("neededObj", new GameObject[0]));
        Add<PickUpsManager>(Obj("K", L));
        p = Obj("P", L);
        // Each filled slot starts inactive, so a zone handing over its gun shows up as that slot
        // becoming active.
        foreach (int i in new[] { 2, 3, 7 }) { g[i] = Obj("G", p); g[i].SetActive(false); Add<WeaponBehavior>(g[i]); }
        Add<PlayerWeapons>(p, ("weapons", g)); Add<PlayerCollisionManager>(p);
        L.SetActive(true);
        Engine.Step();
    }

    GameObject Hit(GameObject o) { p.SendMessage("OnCollisionEnter", new Collision(o)); return o; }
    /// <summary>
    /// The zone object is a fresh object with only a name, so the name alone selects the behaviour.
    /// </summary>
    GameObject Hit(string n) => Hit(Obj(n));

    [Fact]
    public void PlayerTakesTheM16AndFollowsTheWaypoints()
    {
        Build(4);
        Assert.True(w[0].activeSelf && !w[1].activeSelf && a.activeSelf);
        var z = Hit("M16 Zone");
        Engine.Step();
        // One step after the M16 zone: slot 7 is on, the first waypoint and the arrow are hidden,
        // showAmmo is set and the zone object has been destroyed.
        Assert.True(g[7].activeSelf && !w[0].activeSelf && !a.activeSelf && PickUpsManager.instance.showAmmo && !z);
        Hit("Way Point Zone");
        Assert.True(w[1].activeSelf && a.activeSelf);
        Hit("Start Prone Area");
        Assert.True(InputControl.instance.prone);
        Hit("End Prone Area");
        Assert.False(InputControl.instance.prone);
        var n = Obj("Notify Msg"); Add<NotifyMessage>(n, ("msg", "Go"));
        Hit(n);
        Assert.Equal("Go", m.text);
        Assert.DoesNotContain("Error:", log.ToString());
    }

    /// <summary>
    /// The ShootGun zone on level 2 gives slot 3 a clip of 5. The Gun zone gives slot 2 a clip of
    /// 0, and it hides the first waypoint on level 6 but leaves it on level 4.
    /// </summary>
    [Theory]
    [InlineData("ShootGun Zone", 2, 3, 5, false)]
    [InlineData("Gun Zone", 6, 2, 0, false)]
    [InlineData("Gun Zone", 4, 2, 0, true)]
    public void WeaponZonesHandOverTheirGun(string zone, int level, int slot, int clip, bool wpStays)
    {
        Build(level);
        Hit(zone);
        Assert.True(g[slot].activeSelf && wpStays == w[0].activeSelf);
        Assert.Equal(clip, g[slot].GetComponent<WeaponBehavior>().bulletsPerClip);
    }

    [Theory]
    [InlineData("Gun Gantlet Last Point")]
    [InlineData("Airbus Last Point")]
    [InlineData("Hostage Last Point")]
    [InlineData("Iron Man Last Point")]
    public void LastPointsEndTheLevel(string n)
    {
        Build(1);
        // Any of the four last points ends the level with success, copying score 4 and 3 targets
        // down into Gen.
        sm.playerScore = 4; sm.playerTargetsDown = 3; Gen.success = false;
        Hit(n);
        Engine.Step();
        Assert.True(Application.loadedLevelName == "Score System" && Gen.success && Gen.score == 4 && Gen.TargetsDown == 3);
    }

    /// <summary>
    /// Two ShowNextWayPoint calls check the arrow after each. On level 4 it goes off at the second
    /// call, on level 5 at the first, and is on otherwise. A third call leaves index 3 with w[2]
    /// shown.
    /// </summary>
    [Theory]
    [InlineData(4, 3)]
    [InlineData(5, 2)]
    public void ArrowGoesOffAtAirBusThirdAndHostageSecondWaypoint(int level, int off)
    {
        Build(level);
        var wm = WayPointsManager.instance;
        for (int i = 2; i < 4; i++) { wm.ShowNextWayPoint(); Assert.Equal(i != off, a.activeSelf); }
        wm.ShowNextWayPoint();
        Assert.True(w[2].activeSelf && 3 == (int)Get(wm, "index"));
    }
}
