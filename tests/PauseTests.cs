/*
 * Runs pause, resume, retry and home inside one loaded scene, with the timer, reload and
 * slowed-agent paths, then checks when the timer starts and how stopped times are formatted. The
 * scene is registered as a builder lambda and loaded through Application.LoadLevel. The captured
 * fields such as pm, mn and wb are only filled once Engine.Step runs that load, and a reload runs
 * the lambda again and reassigns them.
 */
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PauseTests : EngineTest
{
    [Fact]
    public void PauseResumesReloadsAndRetries()
    {
        Gen.levelNumer = 3;
        PauseMenuManager pm = null; GameObject mn = null, j = null, e = null, r = null; WeaponBehavior wb = null; TimeScaleManager ts = null;
        Engine.Scene("Lv", () =>
        {
            var L = Obj("L");
            ts = Add<TimeScaleManager>(L); Add<TimeManager>(L);
            pm = Add<PauseMenuManager>(L, ("pauseMenu", mn = Obj("M", L)), ("moveJoystickObj", j = Obj("J", L)));
            wb = Add<WeaponBehavior>(L, ("ammo", 5), ("bulletsPerClip", 3), ("bulletsLeft", 1));
            Add<UITexture>(r = Obj("R", L)); Add<ReloadManager>(r, ("speed", 0.3f), ("shootingObj", L));
            e = Obj("E", L); e.SetActive(false); Add<PlayerEnableDetector>(e);
            mn.SetActive(false);
            L.SetActive(true);
        });
        Application.LoadLevel("Lv");
        Engine.Step(2);
        var ag = Add<NavMeshAgent>(e);
        ts.GrapNavMeshAgentToggle(ag, 3, 1);
        var tm = TimeManager.instance;
        tm.StartTimer();
        pm.PauseButtonClicked();
        Assert.True(Time.timeScale == 0 && !tm.timer.IsRunning && mn.activeSelf && !j.activeSelf);
        pm.XButtonClicked();
        // Closing is delayed. At 0.4 s the menu still shows, and by 0.6 s it is hidden, time scale
        // is back to 1, the timer runs again and the joystick is back.
        Engine.Run(0.4f);
        Assert.True(mn.activeSelf);
        Engine.Run(0.2f);
        Assert.True(Time.timeScale == 1 && tm.timer.IsRunning && !mn.activeSelf && j.activeSelf);
        // The asserts only require that the timer is running after a second pause and close with
        // Gen.levelNumer set to 5.
        Gen.levelNumer = 5;
        pm.PauseButtonClicked(); pm.XButtonClicked();
        Engine.Run(0.6f);
        Assert.True(tm.timer.IsRunning);
        // With a clip of 3, 1 bullet left and 5 ammo, a reload tops the clip up by 2. After four
        // frames that leaves 3 in the clip and 3 ammo.
        r.SendMessage("Reload");
        Engine.Step(4);
        Assert.True(wb.bulletsLeft == 3 && wb.ammo == 3);
        // GrapNavMeshAgentToggle was given 3 and 1. Once the detector object is enabled the agent
        // runs at 1 for at least 0.3 s and is at 3 by 0.36 s.
        e.SetActive(true);
        Engine.Run(0.3f);
        Assert.Equal(1, ag.speed);
        Engine.Run(0.06f);
        Assert.Equal(3, ag.speed);
        // old keeps the manager from before the retry. The reload should destroy it, so it tests
        // false as a destroyed Unity object, while the lambda reassigns pm to the new live one.
        var old = pm;
        pm.RetryButtonClicked();
        Engine.Run(0.82f);
        Assert.True(Application.loadedLevelName == "Lv" && !old && pm);
        pm.HomeButtonClicked();
        Engine.Run(0.82f);
        Assert.Equal("Main Menu", Application.loadedLevelName);
        Assert.DoesNotContain("Error:", log.ToString());
    }

    [Theory]
    [InlineData(5, false)]
    [InlineData(1, true)]
    public void TimerStartsOutsideHostageAndStopsIntoWholeSeconds(int level, bool runs)
    {
        Gen.levelNumer = level;
        var L = Obj("L"); var t = Add<Text>(L); var tm = Add<TimeManager>(L, ("timerLable", t));
        L.SetActive(true);
        Engine.Step();
        tm.StartTimer();
        Assert.Equal(runs, tm.timer.IsRunning);
        tm.StopTimer();
        // Writes 125.255 s straight into the stopwatch's private tick count. The label then shows
        // "02:05.25" (hundredths cut, not rounded), and StopTimer stores 125 whole seconds and
        // "00:02:05.25".
        Set(tm.timer, "_elapsed", (long)(125.255 * Stopwatch.Frequency));
        Engine.Step();
        Assert.Equal("02:05.25", t.text);
        tm.StopTimer();
        Assert.True(tm.endLevelTime == 125 && tm.endLevelTimeString == "00:02:05.25");
    }
}
