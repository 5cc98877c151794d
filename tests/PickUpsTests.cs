/*
 * Builds one level object with the player, the pickups and a disqualify message. It then sends
 * trigger messages directly in a fixed order: water and ammo pickups, the sniper zone, the warning
 * zone, then the exit. Messages go straight to the components, so most checks follow the call with
 * no physics step between.
 */
using UnityEngine;
using Xunit;

public class PickUpsTests : LevelTest
{
    [Fact]
    public void PlayerPicksUpWaterAndAmmoAndIsDisqualifiedAtTheExit()
    {
        var L = Obj("L");
        Add<PlayAudioAtPos>(L); Add<PlayerDB>(L); var f = Add<FPSPlayer>(L);
        var m = Note(L);
        GameObject p = Obj("P", L, "Player"), d = Obj("D", L), wt = Obj("Wt", L), w2 = Obj("W2", L), am = Obj("Am", L);
        var ws = new[] { Obj("0", L), Obj("1", L), Obj("2", L), Obj("3", L) };
        var wb = Add<WeaponBehavior>(Obj("Wb", L));
        Add<DisqualifyManager>(p, ("disqualifyMessage", d)); Add<WeaponsManager>(p, ("weaponsType", ws));
        var pc = Add<BoxCollider>(p);
        Add<PickUpsManager>(wt); Add<PickUpsManager>(w2);
        am.transform.position = new Vector3(1, 2, 3);
        Add<PickUpsManager>(am, ("pickUpType", 2), ("pickupSound", new AudioClip { name = "pick" }));
        var hidden = Obj("Am2", L); hidden.SetActive(false); Add<PickUpsManager>(hidden, ("pickUpType", 2));
        L.SetActive(true);
        Engine.Step();
        // Turning showAmmo on makes the next step activate the ammo pickup that started inactive.
        PickUpsManager.instance.showAmmo = true;
        Engine.Step();
        Assert.True(hidden.activeSelf);
        // Starting from thirstPoints 3, the water and ammo pickups leave energy at 1 and thirst at
        // 2. A second water pickup at thirst 0 leaves thirst at 0.
        f.thirstPoints = 3;
        wt.SendMessage("OnTriggerEnter", pc); am.SendMessage("OnTriggerEnter", pc);
        Assert.Equal(1, PlayerDB.instance.GetPlayerEnergy());
        Assert.Equal(2, f.thirstPoints);
        f.thirstPoints = 0;
        w2.SendMessage("OnTriggerEnter", pc);
        Assert.Equal(0, f.thirstPoints);
        // The type 2 pickup adds 2 ammo and plays its clip on a TempAudio object placed at the
        // pickup's own position (1, 2, 3).
        Assert.Equal(2, wb.ammo);
        Assert.Contains("Playing pick on TempAudio", log.ToString());
        Assert.Equal(am.transform.position, GameObject.Find("TempAudio").transform.position);
        Engine.Step();
        // One step after use, both picked-up objects are destroyed, which Unity's bool conversion
        // reports as false.
        Assert.False(wt || am);
        // Entering the sniper zone shows weapon slot 1 and hides slots 0 and 3. Leaving it shows
        // slot 3 and hides slot 1.
        p.SendMessage("OnTriggerEnter", C("sniper"));
        Assert.True(ws[1].activeSelf && !ws[0].activeSelf && !ws[3].activeSelf);
        p.SendMessage("OnTriggerExit", C("sniper"));
        Assert.True(ws[3].activeSelf && !ws[1].activeSelf);
        var c = C("WarningCollider");
        p.SendMessage("OnTriggerEnter", c);
        Assert.StartsWith("YOU ARE ENTERING", m.text);
        p.SendMessage("OnTriggerExit", c);
        Assert.False(d.activeSelf);
        // success is set true first so the exit's reset to false is visible after Score System
        // loads.
        Gen.success = true;
        p.SendMessage("OnTriggerEnter", C("ExitCollider"));
        Engine.Step();
        Assert.True(Application.loadedLevelName == "Score System" && !Gen.success);
        Assert.DoesNotContain("Error:", log.ToString());
    }
}
