/*
 * Plays the IronMan level from the soldier's walk to the results scene. A soldier agent carrying a
 * tank walks the route and hands the player the M16 at "3 Pos". A hit on a red target leaves the
 * score manager's counter at 5, an ammo pickup sets the weapon's ammo to 3, and the IronmanEnd
 * trigger loads the results scene.
 */
using UnityEngine;
using Xunit;

public class IronManTests : LevelTest
{
    [Fact]
    public void SoldierLeadsThePlayerTakesTheM16AndTheLevelEnds()
    {
        // Level number 6 is the one that loads "IronMan".
        Gen.levelNumer = 6;
        var L = Obj("L");
        var ts = Add<TimeScaleManager>(L); Add<TimeManager>(L);
        Route(L, Obj("W", L), Obj("W", L));
        // The camera is a child of the player and the M16 a child of the camera; the tank is a
        // child of the soldier.
        GameObject p = Obj("P", L), t = Obj("T", L), cam = Obj("C", p), m16 = Obj("M", cam), s = Obj("S", L), tank = Obj("K", s);
        var sm = Add<ScoreManager>(L, ("neededObj", new GameObject[0]), ("thirdSoldier", s));
        // The M16 goes in slot 7, the same slot the Gun Gantlet weapon array uses for it.
        var ws = new GameObject[8]; ws[7] = m16;
        Add<PlayerWeapons>(cam, ("weapons", ws)); var wb = Add<WeaponBehavior>(m16); Add<PlayerCollisionManager>(p);
        var ag = Add<NavMeshAgent>(s); Add<Animator>(s);
        Add<ThirdSoldierManager>(s, ("targets", new[] { Obj("T0", L).transform, Obj("T1", L).transform }), ("player", p), ("cam", cam), ("powerBar", Obj("B", L)),
            ("scopeTexture", Obj("O", L)), ("endCollider", Obj("E", L)), ("tankInHand", tank), ("timeScaleInputButtonL", Obj("BL", L)), ("timeScaleInputButtonR", Obj("BR", L)), ("neededObjs", new GameObject[0]));
        Add<TargetManager>(t, ("neededRotate", 0.7f), ("red", true));
        p.SetActive(false); m16.SetActive(false);
        L.SetActive(true);
        Engine.Step();
        Assert.Equal(1, ag.speed);
        ts.RightHandClicked();
        // A right-hand tap takes the soldier's speed from 1 to 3 at once, with no step.
        Assert.Equal(3, ag.speed);
        s.SendMessage("OnTriggerEnter", C("Pos"));
        // The "Pos" trigger hides the tank in the soldier's hand.
        Assert.False(tank.activeSelf);
        s.SendMessage("OnTriggerEnter", C("3 Pos"));
        Engine.Step(2);
        // Two steps after "3 Pos" the player and M16 are shown and the soldier is hidden.
        Assert.True(p.activeSelf && m16.activeSelf && !s.activeSelf);
        Assert.Equal(PlayerWeapons.GunType.M16, PlayerWeapons.instance.gunType);
        t.SendMessage("HitMe");
        Engine.Run(0.5f);
        Assert.Equal(5, sm.ironmanTargetsCounter);
        p.SendMessage("OnCollisionEnter", new Collision(Obj("Gun Ammo")));
        Assert.Equal(3, wb.ammo);
        // The soldier is reactivated because the hand-over hid it and the end trigger is sent to
        // it.
        s.SetActive(true);
        s.SendMessage("OnTriggerEnter", C("IronmanEnd"));
        Engine.Step();
        Assert.Equal("LevelsResult", Application.loadedLevelName);
        Assert.DoesNotContain("Error:", log.ToString());
    }
}
