/*
 * Plays the Score System scene after a finished level. It checks the counting up of time, hits,
 * misses, score, EXP and coins, the rank screens, leaderboard and achievement posts, and which
 * level restart, next and failure lead to. Go rebuilds boot, integration and a level TimeManager,
 * writes its end-of-level fields by hand, sets Gen, then loads the scene that the given builder
 * creates. Scene and Panel are the two builders. Each fills the shared fields its own tests read.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScoreSystemTests : EngineTest
{
    EndLevelScoreManager e;
    GameObject s, ui, aft, dim, load, newUI, lose, tgLose;
    Text[] t;
    Image img;
    Image[] ranks;
    Text msg;
    TimeManager tm;

    // Boot kept, the level's TimeManager as it stopped, then the Score System scene loads.
    void Go(Action scene, int lvl, int time, int hits = 10, int exp = 0, bool won = true, int car = 0)
    {
        // EXP and the Hostage value are stored before PlayerDB starts. car becomes the Hostage
        // value, which with level 5 selects the other score table in
        // TimeClassSetsScoreExpAndCoins.
        PlayerPrefs.SetInt("PlayerEXP", exp);
        PlayerPrefs.SetInt("Hostage", car);
        var b = Obj("Boot"); Add<PlayerDB>(b);
        var im = Obj("Integration"); var a = Obj("Android", im); Add<GooglePlayServicesManager>(a);
        var i = Obj("iOS", im); Add<GameCenterManager>(i);
        Add<IntegrationManager>(im, ("platform", IntegrationManager.Platform.Android_Google_Play), ("androidObj", a), ("iOSObj", i));
        var lv = Obj("Level"); tm = Add<TimeManager>(lv);
        foreach (var g in new[] { b, im, lv }) g.SetActive(true);
        Engine.Step();
        // Example: time 100 gives minutes 1, seconds 40 and the string "00:01:40.00".
        tm.endLevelTime = time; tm.endLevelTimeMin = time / 60; tm.endLevelTimeSnds = time % 60;
        tm.endLevelTimeString = $"00:{time / 60:00}:{time % 60:00}.00";
        (Gen.levelNumer, Gen.success, Gen.TargetsDown) = (lvl, won, hits);
        Engine.Scene("Score System", scene);
        Application.LoadLevel("Score System");
        Engine.Step();
    }

    GameObject P(string n, bool on = false) { var g = Obj(n, s); g.SetActive(on); return g; }
    Text[] Texts(string names) => names.Split(' ').Select(n => Add<Text>(Obj(n, s))).ToArray();
    /// <summary>
    /// Seven rank images, each with its own Sprite, so Assert.Same can tell which rank index was
    /// used.
    /// </summary>
    Image[] Ranks() => Enumerable.Range(0, 7).Select(_ => Add<Image>(Obj("r", s), ("sprite", new Sprite()))).ToArray();

    void Scene()
    {
        s = Obj("Score");
        t = Texts("time hit miss score total exp coins");
        var n = Obj("Notification", s); Add<Animator>(n); msg = Add<Text>(Obj("message", n)); Add<Notification>(n);
        (ui, load, dim, aft, lose, tgLose, newUI) = (P("ScoreUI", true), P("Loading"), P("Dim"), P("AfterGame"), P("Lose"), P("TopGunLose"), P("NewRank"));
        Add<AfterGameScoreManager>(aft, ("nextButtonDimLayer", dim), ("loadingScreen", load));
        ranks = Ranks();
        img = Add<Image>(Obj("rank", newUI));
        e = Add<EndLevelScoreManager>(s, ("timeText", t[0]), ("hitText", t[1]), ("missedText", t[2]), ("scoreText", t[3]),
            ("TotalScoreText", t[4]), ("expText", t[5]), ("coinsText", t[6]), ("playerNewRankUI", newUI), ("rankImage", img),
            ("allRanksImage", ranks), ("scoreUI", ui), ("LoseUI", lose), ("topGunLoseUI", tgLose), ("loadingScreen", load),
            ("afterGameScoreManager", aft));
        s.SetActive(true);
    }

    void Next() => aft.GetComponent<AfterGameScoreManager>().NextLevelButtonClicked();

    [Fact]
    public void WonLevelRollsUpAddsItsSixtyExpOnceAndShowsTheNewRank()
    {
        PlayerPrefs.SetInt("TotalScore", 500);
        Go(Scene, 2, 100, exp: 50);
        Engine.Step();
        // One step in, the time text shows only "2", which shows the values count up rather than
        // appear at once.
        Assert.Equal("2", t[0].text);
        Engine.Run(3.5f);
        // Level 2 at 100 s gives 10 hits and 06 missed, score 70, and a total of 500 + 70 = 570,
        // which is also posted to the leaderboard. It also gives 60 EXP and 100 coins.
        Assert.Equal(new[] { "1:40", "010", "06", "070", "570", "060", "0100" }, t.Select(x => x.text));
        Assert.Equal(570, Social.scores["LEADERBOARD_ID_PLACEHOLDER"]);
        // At 3.5 s the coins are already 100 but EXP is still 50. By 4.5 s the 60 is added to make
        // 110. That is rank 2, so the new-rank panel replaces the score UI with ranks[2]'s sprite.
        Assert.Equal((100, 50), (PlayerDB.instance.GetPlayerCoins(), PlayerPrefs.GetInt("PlayerEXP")));
        Engine.Run(1);
        Assert.Equal(110, PlayerPrefs.GetInt("PlayerEXP"));
        Assert.Equal((true, true, false), (aft.activeSelf, newUI.activeSelf, ui.activeSelf));
        Assert.Same(ranks[2].sprite, img.sprite);
        // By 11 s the rank 2 achievement is posted, the score UI is back, and EXP is still 110, so
        // the 60 was added once.
        Engine.Run(6.5f);
        Assert.Equal(100.0, Social.achievements["ACHIEVEMENT_ID_RANK_2"]);
        Assert.Equal((false, true, 110), (newUI.activeSelf, ui.activeSelf, PlayerPrefs.GetInt("PlayerEXP")));
        e.ShowLeaderBoardButtonClicked();
        e.ShowAchivmentClicked();
        e.RestartButtonClicked();
        Engine.Step();
        // Restart from level 2 loads Gun Gantlet.
        Assert.Equal((1, 1, "Gun Gantlet"), (Social.leaderboardShown, Social.achievementsShown, Application.loadedLevelName));
        Assert.DoesNotContain("Error:", log.ToString());
    }

    [Fact]
    public void NextLoadsTheFollowingLevel()
    {
        // EXP 250 + 60 = 310 is rank 3, so next from level 2 opens level 3 with the dim layer off.
        Go(Scene, 2, 100, exp: 250);
        Engine.Run(4.6f);
        Assert.False(dim.activeSelf);
        Next();
        Assert.True(load.activeSelf);
        Engine.Step();
        Assert.Equal(("Desert Street Shoot", 3), (Application.loadedLevelName, Gen.levelNumer));
        Assert.DoesNotContain("Error:", log.ToString());
    }

    [Fact]
    public void RankAnimationShowsTheRankAndHidesAfter9s()
    {
        RankAnimation r = null;
        Go(() =>
        {
            s = Obj("Menu");
            (img, ranks) = (Add<Image>(Obj("img", s)), Ranks());
            r = Add<RankAnimation>(s, ("rank", ranks), ("newRankImage", img));
            s.SetActive(true);
        }, 2, 100, exp: 150);
        Engine.Step();
        Assert.Same(ranks[2].sprite, img.sprite);
        Engine.Run(8.9f);
        Assert.True(s.activeSelf);
        Engine.Run(0.2f);
        Assert.False(s.activeSelf);
        Assert.DoesNotContain("Error:", log.ToString());
    }

    PlayerMainScoreManager m;
    void Panel()
    {
        s = Obj("Panel");
        t = Texts("time hit miss score");
        m = Add<PlayerMainScoreManager>(s, ("timeText", t[0]), ("hitText", t[1]), ("missedText", t[2]), ("scoreText", t[3]), ("playerOneLevelShootedTargets", 10));
        s.SetActive(true);
    }

    [Fact]
    public void ScorePanelFillsOnceWhenTheLevelEnds()
    {
        Go(Panel, 2, 130);
        Engine.Step();
        // Until levelEnded is set, the panel leaves its texts unset.
        Assert.Null(t[0].text);
        m.levelEnded = true;
        Engine.Run(1);
        // Level 2 at 130 s: the stored end time string, 10 hits from playerOneLevelShootedTargets,
        // 06 missed and a score of 100.
        Assert.Equal(new[] { "00:02:10.00", "10", "06", "100" }, t.Select(x => x.text));
        // Changing the time string afterwards leaves the shown text, so the panel fills once.
        tm.endLevelTimeString = "x";
        Engine.Step();
        Assert.Equal("00:02:10.00", t[0].text);
        Assert.DoesNotContain("Error:", log.ToString());
    }

    /// <summary>
    /// Panel score by time on level 2: up to 150 s gives 100, 151 to 160 gives 70, 161 to 190 gives
    /// 50, and above 190 gives 20. The missed text depends only on the level, with ZERO on levels 1
    /// and 4.
    /// </summary>
    [Theory]
    [InlineData(2, 119, "100", "06")]
    [InlineData(2, 120, "100", "06")]
    [InlineData(2, 150, "100", "06")]
    [InlineData(2, 151, "70", "06")]
    [InlineData(2, 160, "70", "06")]
    [InlineData(2, 161, "50", "06")]
    [InlineData(2, 190, "50", "06")]
    [InlineData(2, 191, "20", "06")]
    [InlineData(1, 130, "100", "ZERO")]
    [InlineData(3, 130, "100", "090")]
    [InlineData(4, 130, "100", "ZERO")]
    [InlineData(5, 130, "100", "010")]
    [InlineData(6, 130, "100", "04")]
    public void ScorePanelTimeClassesAndMisses(int lvl, int time, string score, string missed)
    {
        Go(Panel, lvl, time);
        m.levelEnded = true;
        Engine.Run(1.5f);
        Assert.Equal((score, missed), (t[3].text, t[2].text));
    }

    /// <summary>
    /// Without Hostage (level 2), score and EXP are 100/80 up to 90 s, 70/60 to 120 s, 50/40 to 150
    /// s and 20/30 above. With Hostage 2 on level 5 the same bounds give 150/25, 100/20, 60/15 and
    /// 30/10. Coins are 100 in every row, and the stored EXP equals the shown EXP because it starts
    /// at 0.
    /// </summary>
    [Theory]
    [InlineData(0, 59, "0100", "080")]
    [InlineData(0, 60, "0100", "080")]
    [InlineData(0, 90, "0100", "080")]
    [InlineData(0, 91, "070", "060")]
    [InlineData(0, 120, "070", "060")]
    [InlineData(0, 121, "050", "040")]
    [InlineData(0, 150, "050", "040")]
    [InlineData(0, 151, "020", "030")]
    [InlineData(2, 90, "0150", "025")]
    [InlineData(2, 120, "0100", "020")]
    [InlineData(2, 150, "060", "015")]
    [InlineData(2, 151, "030", "010")]
    public void TimeClassSetsScoreExpAndCoins(int car, int time, string score, string exp)
    {
        Go(Scene, car > 0 ? 5 : 2, time, car: car);
        Engine.Run(7);
        Assert.Equal((score, exp, "0100"), (t[3].text, t[5].text, t[6].text));
        Assert.Equal(int.Parse(exp), PlayerPrefs.GetInt("PlayerEXP"));
    }

    /// <summary>
    /// The missed text depends on level, Hostage and hits: level 1, and level 5 with Hostage 2,
    /// show "- - -". Restart goes back to the level just played.
    /// </summary>
    [Theory]
    [InlineData(1, 0, 3, "- - -", "Top Gun")]
    [InlineData(3, 0, 5, "03", "Desert Street Shoot")]
    [InlineData(4, 0, 5, "02", "AirBus")]
    [InlineData(5, 1, 15, "05", "Hostage")]
    [InlineData(5, 2, 0, "- - -", "Hostage")]
    [InlineData(6, 0, 10, "04", "IronMan")]
    public void MissesAndRestartFollowTheLevel(int lvl, int car, int hits, string missed, string level)
    {
        Go(Scene, lvl, 60, hits, car: car);
        Engine.Run(2);
        Assert.Equal(missed, t[2].text);
        e.RestartButtonClicked();
        Engine.Step();
        Assert.Equal(level, Application.loadedLevelName);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void FailureShowsTheLosePanelAndGoesHomeIn3s(int lvl)
    {
        // A failed level 1 shows the Top Gun lose panel, and other levels the plain one. Between
        // 2.9 s and 3.1 s the loading screen shows, backFromLevel is set and Main Menu loads, with
        // no EXP added.
        Go(Scene, lvl, 100, 3, 50, false);
        Engine.Run(2.9f);
        Assert.Equal((lvl == 1, lvl == 2, false, "Score System"), (tgLose.activeSelf, lose.activeSelf, ui.activeSelf, Application.loadedLevelName));
        Engine.Run(0.2f);
        Assert.True(load.activeSelf && PlayerDB.instance.backFromLevel);
        Assert.Equal(("Main Menu", 50), (Application.loadedLevelName, PlayerPrefs.GetInt("PlayerEXP")));
    }

    /// <summary>
    /// Next loads the level after the finished one and sets Gen.levelNumer (level 6 leads to
    /// Hostage 5, level 5 to AirBus 4). With too low a rank, or from level 4, the scene stays and a
    /// message shows. An oldRank above the new rank keeps the dim layer on.
    /// </summary>
    [Theory]
    [InlineData(0, 0, 0, "Top Gun", 1, "")]
    [InlineData(1, 50, 0, "Gun Gantlet", 2, "")]
    [InlineData(3, 550, 0, "IronMan", 6, "")]
    [InlineData(6, 1050, 0, "Hostage", 5, "")]
    [InlineData(5, 1150, 0, "AirBus", 4, "")]
    [InlineData(3, 0, 0, "Score System", 3, "YOU REQUIRE A HIGHER\nRANK")]
    [InlineData(4, 1300, 0, "Score System", 4, "NEW LEVELS COMING SOON")]
    [InlineData(2, 250, 9, "Score System", 2, "YOU REQUIRE A HIGHER\nRANK")]
    public void NextNeedsTheLevelsRank(int lvl, int exp, int old, string level, int next, string note)
    {
        Go(Scene, lvl, 100, exp: exp);
        // oldRank is set before the count-up finishes. 9 is above any rank EXP can reach.
        if (old > 0) e.oldRank = old;
        Engine.Run(4.6f);
        Assert.Equal(old > 0, dim.activeSelf);
        Next();
        // msg.text can be null when no message was shown, so it is coalesced to "" for rows that
        // expect none.
        Assert.Contains(note, msg.text ?? "");
        Engine.Step();
        Assert.Equal((level, next), (Application.loadedLevelName, Gen.levelNumer));
    }
}
