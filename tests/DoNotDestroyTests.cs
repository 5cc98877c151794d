/*
 * Checks that the DoNotDestroy object survives a Main Menu load as the static instance, and that
 * its show and hide calls turn its Facebook UI child on and off.
 */
using UnityEngine;
using Xunit;

public class DoNotDestroyTests : EngineTest
{
    [Fact]
    public void KeptAcrossLoadsAndShowsAndHidesTheFacebookUI()
    {
        var go = Obj("DoNotDestroy");
        var fb = Obj("FacebookUI", go);
        fb.SetActive(false);
        Add<DoNotDestroy>(go, ("facebookUI", fb));
        go.SetActive(true);
        Application.LoadLevel("Main Menu");
        Engine.Step();
        Assert.True(go && DoNotDestroy.instance.gameObject == go);
        DoNotDestroy.instance.ShowFacebookUI();
        Assert.True(fb.activeInHierarchy);
        DoNotDestroy.instance.HideFacebookUI();
        Assert.False(fb.activeSelf);
    }
}
