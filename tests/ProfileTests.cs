/*
 * Checks that PlayerDB seeds five PlayerPrefs keys to 0 on first start, that its setters add to
 * the stored value, and that rank follows from total EXP. Db activates the object and steps one
 * frame, so the seeding and any reading of stored values have run before the test calls anything.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ProfileTests : EngineTest
{
    PlayerDB Db()
    {
        var go = Obj("PlayerDB");
        var db = Add<PlayerDB>(go);
        go.SetActive(true);
        Engine.Step();
        return db;
    }

    [Fact]
    public void FirstRunSeedsTheKeysAndEachChangeAddsAndIsKept()
    {
        var db = Db();
        foreach (var k in new[] { "PlayerRank", "PlayerEXP", "PlayerCoins", "Thirst", "PlayerEnergy" })
            Assert.True(PlayerPrefs.HasKey(k) && PlayerPrefs.GetInt(k) == 0, k);
        // Worked totals: EXP 60 + 60 = 120 (rank 2), coins 30 + 20 = 50, energy 3 minus one = 2,
        // thirst 4 + 1 = 5. The getters must return the same five values.
        db.AddEXPToPlayer(60); db.AddEXPToPlayer(60);
        db.SetPlayerCoins(30); db.SetPlayerCoins(20);
        db.SetPlayerEnergy(3); db.RemoveOneEnergyPower();
        db.SetPlayerThirst(4); db.SetPlayerThirst(1);
        Assert.Equal(new[] { 120, 2, 50, 2, 5 }, new[] { "PlayerEXP", "PlayerRank", "PlayerCoins", "PlayerEnergy", "Thirst" }.Select(PlayerPrefs.GetInt));
        Assert.Equal(new[] { 120, 2, 50, 2, 5 }, new[] { db.GetPlayerCurrentEXP(), db.GetPlayerRank(), db.GetPlayerCoins(), db.GetPlayerEnergy(), db.GetPlayerThirst() });
    }

    [Fact]
    public void ALaterRunAddsToTheKeptValues()
    {
        // EXP 250 stored before start already gives rank 2 on load. Adding 50 reaches 300 and rank
        // 3, and coins 40 + 10 = 50.
        PlayerPrefs.SetInt("PlayerCoins", 40); PlayerPrefs.SetInt("PlayerEXP", 250);
        var db = Db();
        Assert.Equal(2, PlayerPrefs.GetInt("PlayerRank"));
        db.SetPlayerCoins(10); db.AddEXPToPlayer(50);
        Assert.Equal(50, PlayerPrefs.GetInt("PlayerCoins"));
        Assert.Equal(3, PlayerPrefs.GetInt("PlayerRank"));
    }

    /// <summary>
    /// Rank thresholds: 1 from 1 EXP, 2 from 100, 3 from 300, 4 from 600, 5 from 1100 and 6 from
    /// 1200 upward. 0 EXP gives rank 0.
    /// </summary>
    [Theory]
    [InlineData(0, 0)] [InlineData(1, 1)] [InlineData(99, 1)] [InlineData(100, 2)] [InlineData(299, 2)]
    [InlineData(300, 3)] [InlineData(599, 3)] [InlineData(600, 4)] [InlineData(1099, 4)]
    [InlineData(1100, 5)] [InlineData(1199, 5)] [InlineData(1200, 6)] [InlineData(90000, 6)]
    public void ExpGivesTheRankAndKeepsIt(int exp, int rank)
    {
        var db = Db();
        db.AddEXPToPlayer(exp);
        Assert.Equal(rank, PlayerPrefs.GetInt("PlayerRank"));
    }
}
