/*
 * Checks how the boot object starts the game and how coins are saved. On a first run the prefs are
 * seeded with zero coins and only Locks0 open, the movie starts between 3.9 and 4.1 of run time,
 * and the main menu loads between 6.9 and 7.1. In test mode nothing loads.
 */
using UnityEngine;
using Xunit;

public class BootTests : EngineTest
{
    [Fact]
    public void FirstRunSeedsThePrefsPlaysTheMovieAndLoadsTheMainMenu()
    {
        var boot = Obj("Boot");
        Add<Gen>(boot);
        boot.SetActive(true);

        Engine.Run(3.9f);
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(new[] { 1, 0, 0 }, new[] { PlayerPrefs.GetInt("Locks0"), PlayerPrefs.GetInt("Locks1"), PlayerPrefs.GetInt("Locks2") });
        Assert.DoesNotContain("RENVOVEX.mp4", log.ToString());
        Engine.Run(0.2f);
        Assert.Contains("Playing movie RENVOVEX.mp4", log.ToString());
        Engine.Run(2.8f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("Main Menu", Application.loadedLevelName);
        // The boot object must still exist after the level load.
        Assert.True(boot);
    }

    [Fact]
    public void InTestModeNothingLoads()
    {
        var boot = Obj("Boot");
        Add<Gen>(boot, ("test", true));
        boot.SetActive(true);
        Engine.Run(10);
        Assert.Equal("", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(50, 0, 0)]
    [InlineData(51, 1, 0)]
    [InlineData(101, 1, 1)]
    public void SavedCoinsOpenTheLocksPastFiftyAndAHundred(int coins, int lock1, int lock2)
    {
        // With 1 already stored and Gen.coins set to coins - 1, the saved total must equal coins;
        // 51 opens Locks1 only, and 101 opens both locks.
        PlayerPrefs.SetInt("Coins", 1);
        Gen.coins = coins - 1;
        Gen.SaveMyValues();
        Assert.Equal(coins, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(lock1, PlayerPrefs.GetInt("Locks1"));
        Assert.Equal(lock2, PlayerPrefs.GetInt("Locks2"));
    }
}
