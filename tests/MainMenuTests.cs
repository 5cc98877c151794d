/*
 * Checks the main menu screens: country, team, map, level and settings navigation, and the
 * rank-gated map. It also covers the shop and store upgrades paid with PlayerPrefs coins and the
 * upgraded intervals that reach the player in a loaded level. The remaining tests cover the top
 * bar, intro camera, credits scroll, open-game button and coins box. Most tests build children
 * under one root, wire fields by name, activate the root and step. Ons turns a list of objects
 * into a string of 1 and 0 for shown and hidden, so one assertion covers a whole screen state.
 * Every test that calls Clean also fails on any "Error:" in the log.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : EngineTest
{
    /// <summary>
    /// Makes n children named o0, o1 and so on under p, all with the same active flag.
    /// </summary>
    static GameObject[] Objs(int n, GameObject p, bool on = true) =>
        Enumerable.Range(0, n).Select(i => { var g = Obj("o" + i, p); g.SetActive(on); return g; }).ToArray();
    /// <summary>
    /// One character per object in order: "101" means the first and third are shown and the second
    /// hidden.
    /// </summary>
    static string Ons(params GameObject[] g) => string.Concat(g.Select(x => x.activeSelf ? 1 : 0));
    /// <summary>
    /// An active PlayerDB object, which the tests then reach through PlayerDB.instance.
    /// </summary>
    static GameObject DB() { var b = Obj("DB"); Add<PlayerDB>(b); b.SetActive(true); return b; }
    /// <summary>
    /// Fills each listed MenuCollection field with a child of the same name, all shown, so a test
    /// hides only what its start state needs.
    /// </summary>
    static MenuCollection Menu(GameObject r)
    {
        var m = Add<MenuCollection>(r);
        foreach (var n in "pickYourTeam selectYourCountryMenu Map nextButton backButton selectLevelMenu StoreMenu coinsMenu soldiersLayer SettingsMenu startMainMenu MMenu loadingScreen".Split(' '))
            Set(m, n, Obj(n, r));
        return m;
    }
    /// <summary>
    /// Registers a scene builder with a Player-tagged FPSPlayer, so the interval tests can read
    /// FPSPlayer.instance after loading that scene.
    /// </summary>
    static void Level(string n) => Engine.Scene(n, () => { var p = Obj("P", tag: "Player"); Add<FPSPlayer>(p); p.SetActive(true); });
    static Text Note()
    {
        var n = Obj("Notification"); n.AddComponent<Animator>();
        var t = Obj("message", n).AddComponent<Text>();
        Add<Notification>(n); n.SetActive(true);
        return t;
    }
    void Clean() => Assert.DoesNotContain("Error:", log.ToString());

    [Fact]
    public void CountryTeamMapAndLevelMenusFollowNextAndBack()
    {
        // The country starts at 0, and after the first step it is 1 with only the first indicator
        // of the first two shown.
        Gen.Country = 0;
        var i = Obj("Int"); var a = Obj("A", i); Add<GooglePlayServicesManager>(a);
        Add<IntegrationManager>(i, ("androidObj", a), ("iOSObj", Obj("I", i)), ("platform", IntegrationManager.Platform.Android_Google_Play));
        DB();
        var r = Obj("Menu"); var m = Menu(r);
        // Map, team, level menu and back button start hidden so the first Next shows the change.
        foreach (var g in new[] { m.Map, m.pickYourTeam, m.selectLevelMenu, m.backButton }) g.SetActive(false);
        var ind = Objs(6, r); var shop = Obj("Shop", r); var tm = Objs(7, r, false);
        var s = Add<SelectYourContryMenuManager>(r, ("indecators", ind), ("minMapSelection", Objs(6, r)), ("ShopButton", shop));
        var p = Add<PickYourTeamMenuManager>(r, ("teamMenus", tm));
        Add<MainMenuManager>(r);
        var fl = new[] { new Texture(), new Texture(), new Texture() }; var mat = new Material();
        Add<ClothManager>(r, ("clothMat", mat), ("flags", fl));
        i.SetActive(true); r.SetActive(true); Engine.Step();
        Assert.Equal(1, Gen.Country); Assert.Equal("10", Ons(ind[..2]));
        // The Ons strings below read in this order: country, team, map, level, next, back, shop,
        // team 1, team 2.
        var v = new[] { m.selectYourCountryMenu, m.pickYourTeam, m.Map, m.selectLevelMenu, m.nextButton, m.backButton, shop, tm[1], tm[2] };
        s.USAButtonClicked(); s.NextButtonClicked();
        // USA sets country 2, so Next shows the team menu with next, back and shop, and team menu
        // 2, and puts flag 2 on the cloth.
        Assert.Equal("010011101", Ons(v)); Assert.Same(fl[2], mat.mainTexture);
        s.NextButtonClicked(); Engine.Step();
        // A second Next leaves only the map and team menu 2.
        Assert.Equal("001000001", Ons(v));
        p.BacButtonClicked(); Engine.Step();
        Assert.Equal("010011101", Ons(v));
        p.BacButtonClicked();
        // Two Backs return to the country menu with next and shop, and flag 0 on the cloth.
        Assert.Equal("100010100", Ons(v)); Assert.Same(fl[0], mat.mainTexture);
        s.NextButtonClicked(); s.NextButtonClicked(); s.NextButtonClicked();
        // Three Nexts from the country menu end on the level menu with next, back, shop and team
        // menu 2.
        Assert.Equal("000111101", Ons(v));
        Clean();
    }

    [Theory]
    [InlineData("Jordan", 1, 0)]
    [InlineData("USA", 2, 1)]
    [InlineData("Rusia", 3, 2)]
    [InlineData("China", 4, 3)]
    [InlineData("Canada", 6, 4)]
    [InlineData("KSA", 5, 5)]
    public void EachCountryButtonSetsTheCountryAndShowsOnlyItsMarks(string b, int c, int i)
    {
        // Children 0 to 5 are the indicators and 6 to 11 the map marks; button index i shows only
        // i and i + 6. Canada gives country 6 and KSA 5, not their button order.
        var r = Obj("C"); var g = Objs(12, r);
        var s = Add<SelectYourContryMenuManager>(r, ("indecators", g[..6]), ("minMapSelection", g[6..]));
        r.SetActive(true);
        typeof(SelectYourContryMenuManager).GetMethod(b + "ButtonClicked").Invoke(s, null);
        Assert.Equal(c, Gen.Country);
        Assert.Equal(new[] { i, i + 6 }, Enumerable.Range(0, 12).Where(k => g[k].activeSelf));
    }

    [Fact]
    public void SettingsAndCountryTogglesHideTheOtherMenus()
    {
        var r = Obj("M"); var m = Menu(r); r.SetActive(true);
        // Fields are read by name in the order the Ons strings below follow.
        var v = "SettingsMenu MMenu startMainMenu Map selectYourCountryMenu".Split(' ').Select(f => (GameObject)Get(m, f)).ToArray();
        m.ShowSettingsMenu();
        Assert.Equal("10000", Ons(v));
        m.ShowSelectYourCountryMenu();
        // The first country toggle shows the main menu and country menu; the second shows only the
        // start menu.
        Assert.Equal("01001", Ons(v));
        m.ShowSelectYourCountryMenu();
        Assert.Equal("00100", Ons(v));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void AfterTheTutorialOrALevelTheMapOpens(bool tut)
    {
        Gen.iMinTutorial = tut; DB();
        var r = Obj("M"); var m = Menu(r); m.Map.SetActive(false); r.SetActive(true);
        Engine.Step();
        // Without the tutorial flag the map stays hidden until PlayerDB reports a return from a
        // level. In both cases the map ends shown, the country menu hidden and the tutorial flag
        // cleared.
        if (!tut) { Assert.False(m.Map.activeSelf); PlayerDB.instance.backFromLevel = true; Engine.Step(); }
        Assert.True(m.Map.activeSelf); Assert.False(m.selectYourCountryMenu.activeSelf || Gen.iMinTutorial);
    }

    [Theory]
    [InlineData(0, 0)]
    [InlineData(99, 1)]
    [InlineData(100, 2)]
    [InlineData(1100, 5)]
    [InlineData(1200, 6)]
    public void TheMapOpensTheLevelsUpToTheRank(int exp, int rank)
    {
        // The theory data maps experience to rank: 0 gives 0, 99 gives 1, 100 gives 2, 1100 gives
        // 5 and 1200 gives 6.
        PlayerPrefs.SetInt("PlayerEXP", exp); DB(); Engine.Step();
        var r = Obj("Map"); var k = new Animator[7]; var b = new Button[7]; var im = new Image[7];
        // The animators start disabled so the map can be seen enabling them.
        for (int j = 0; j < 7; j++) { (k[j] = r.AddComponent<Animator>()).enabled = false; b[j] = r.AddComponent<Button>(); im[j] = r.AddComponent<Image>(); }
        Add<MapMenuManager>(r, ("Knob", k), ("LevelButton", b), ("LevelButtonImage", im));
        r.SetActive(true);
        // Levels 0 to rank are enabled with full alpha; the rest stay disabled at 0.3 alpha. For
        // rank 2, levels 0, 1 and 2 open and 3 to 6 stay locked.
        for (int j = 0; j < 7; j++) { Assert.Equal(j <= rank, k[j].enabled && b[j].enabled); Assert.Equal(j <= rank ? 1 : .3f, im[j].color.a); }
    }

    [Theory]
    [InlineData("TutoriaButtonClicked", 0, "Tutorial")]
    [InlineData("TopGunMenuManager", 1, "PlayoffsScene")]
    [InlineData("GunGantletButtonClicked", 2, "Gun Gantlet")]
    [InlineData("DesertStreetShootButtonClicked", 3, "Desert Street Shoot")]
    [InlineData("AirBusButtonClicked", 4, "AirBus")]
    [InlineData("HostageButtonClicked", 5, "Hostage")]
    [InlineData("IronManButtonClicked", 6, "IronMan")]
    public void EachLevelButtonSetsTheLevelAndLoadsItsScene(string b, int n, string scene)
    {
        Gen.iMinTutorial = false; DB();
        var r = Obj("M"); var m = Menu(r); var s = Add<SelectLevelMenuManager>(r); r.SetActive(true); Engine.Step();
        // The flag is set opposite to what the button should leave, so the test sees the button
        // write it: true for the tutorial, false for the others.
        Gen.iMinTutorial = n != 0;
        typeof(SelectLevelMenuManager).GetMethod(b).Invoke(s, null);
        Assert.Equal(n, Gen.levelNumer); Assert.Equal(n == 0, Gen.iMinTutorial);
        // The loading screen is shown and the level menu hidden at once; the scene loads on the
        // next step.
        Assert.Equal("10", Ons((GameObject)Get(m, "loadingScreen"), m.selectLevelMenu));
        Engine.Step();
        Assert.Equal(scene, Application.loadedLevelName);
        Clean();
    }

    static ShopManager Shop(GameObject r, int coins, int level)
    {
        // Each call resets level, country 1 and the coin count, and gives three hidden items
        // priced 100, 200 and 300.
        Gen.levelNumer = level; Gen.Country = 1; PlayerPrefs.SetInt("Coins", coins);
        UILabel L() => Obj("L", r).AddComponent<UILabel>();
        var o = Objs(6, r, false);
        return Add<ShopManager>(r, ("items", Objs(3, r, false)), ("upgradeButton", Obj("Up", r)), ("shopMessage", o[0]),
            ("weabonName", new[] { "M16", "Shotgun", "Gun" }), ("itemPrices", new[] { 100, 200, 300 }), ("itemPriceLable", L()),
            ("weabonNameLable", L()), ("totalCoinsLable", L()), ("neededObj", Objs(3, r)), ("shopMenu", o[1]),
            ("iapMenu", o[2]), ("menuUI", o[3]), ("SelectYourCountryUI", o[4]), ("soldier", Obj("Soldier", r)));
    }

    [Fact]
    public void TheShopWalksItsItemsAndABoughtUpgradeHidesItsButtonInTopGun()
    {
        var r = Obj("S"); var s = Shop(r, 250, 1); r.SetActive(true); Engine.Step();
        // At level 1 with 250 coins the first item is shown and the label reads 250.
        Assert.Equal("250", s.totalCoinsLable.text); Assert.Equal("100", Ons(s.items));
        s.NextButtonClicked();
        Assert.Equal("010", Ons(s.items));
        Assert.Equal(("200", "Shotgun"), (s.itemPriceLable.text, s.weabonNameLable.text));
        Assert.True(s.upgradeButton.activeSelf);
        s.UpgradeButtonClicked();
        // The second item costs 200, taking 250 to 50, and stores 1 under "ShootGunUpgrade"; its
        // upgrade button then hides.
        Assert.Equal((50, 1), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("ShootGunUpgrade")));
        Assert.Equal("50", s.totalCoinsLable.text);
        Assert.False(s.upgradeButton.activeSelf);
        s.NextButtonClicked(); Assert.True(s.upgradeButton.activeSelf);
        s.NextButtonClicked(); s.BackButtonClicked();
        // A Next from the last item followed by Back ends on the third item, priced 300.
        Assert.Equal("001", Ons(s.items));
        Assert.Equal(("300", "Gun"), (s.itemPriceLable.text, s.weabonNameLable.text));
        Clean();
    }

    [Theory]
    [InlineData(200, 0)]
    [InlineData(199, 199)]
    public void ADesertStreetUpgradeNeedsItsPrice(int coins, int left)
    {
        var r = Obj("S"); var s = Shop(r, coins, 3); r.SetActive(true); Engine.Step();
        s.NextButtonClicked(); s.UpgradeButtonClicked();
        bool paid = left == 0;
        // At level 3 the second item stores under "M16ScopeUpgrade". 200 coins pay exactly,
        // leaving 0; 199 leaves the coins and the upgrade button.
        Assert.Equal((left, paid ? 1 : 0), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("M16ScopeUpgrade")));
        Assert.Equal(!paid, s.upgradeButton.activeSelf);
        // The refusal message is still shown at 1.9 s and gone by 2.1 s; a paid upgrade shows
        // none.
        Engine.Run(1.9f); Assert.Equal(!paid, s.shopMessage.activeSelf);
        Engine.Run(.2f); Assert.False(s.shopMessage.activeSelf);
    }

    [Fact]
    public void TheShopAndTheCoinsMenuOpenAndClose()
    {
        var r = Obj("S"); var m = Menu(r); var s = Shop(r, 0, 1); r.SetActive(true);
        s.ShowShopMenu();
        var v = new[] { s.shopMenu, s.neededObj[0], s.soldier, (GameObject)Get(s, "iapMenu"), (GameObject)Get(s, "menuUI"), (GameObject)Get(s, "SelectYourCountryUI"), m.Map };
        // Opening the shop shows its menu and hides the first needed object and the soldier; X
        // reverses this.
        Assert.Equal("100", Ons(v[..3]));
        s.XButtonClicked();
        Assert.Equal("011", Ons(v[..3]));
        s.IAP_BuyCoinsButtonPressed();
        Assert.Equal("1000", Ons(v[3..]));
        s.IAP_BackButtonPressed();
        // Leaving the coin purchase menu shows the menu and country UIs again, but the map stays
        // hidden.
        Assert.Equal("0110", Ons(v[3..]));
    }

    [Fact]
    public void StoreUpgradesCostCoinsAndReachThePlayerInGunGantlet()
    {
        PlayerPrefs.SetInt("PlayerCoins", 1200);
        DB().AddComponent<GamePlayeUpgradesManager>();
        var n = Note(); var r = Obj("Store");
        var w = Obj("w", r).AddComponent<Slider>(); var e = Obj("e", r).AddComponent<Slider>();
        var g = Add<GameStoreManager>(r, ("waterSlider", w), ("energySlider", e));
        var t = Objs(6, r);
        var st = Add<StoreManager>(r, ("weaponsTab", t[0]), ("weaponsTabOn", t[1]), ("weaponsTabOff", t[2]), ("powerUpTab", t[3]), ("powerUpTabOn", t[4]), ("powerUpTabOff", t[5]));
        r.SetActive(true); Engine.Step();
        st.ShowStorePowerUpsTabs();
        // Order: weapons tab, its on and off marks, power-up tab, its on and off marks. The
        // power-up view shows the weapons off mark and both power-up objects.
        Assert.Equal("001110", Ons(t));
        st.ShowStoreWeaponsTabs();
        Assert.Equal("110001", Ons(t));
        g.UpgradePlayerWater(); g.UpgradePlayerWater(); g.UpgradePlayerEnergy();
        Assert.Equal((2f, 0f), (w.value, e.value));
        // Two water upgrades take 1200 coins to 200, which is too few for the energy upgrade, so
        // its slider stays 0 and the not-enough message shows.
        Assert.Equal((2, 200), (PlayerPrefs.GetInt("WaterSliderUpGrade"), PlayerDB.instance.GetPlayerCoins()));
        Assert.Equal("YOU DO NOT HAVE ENOUGH COINS", n.text);
        Level("Gun Gantlet"); Application.LoadLevel("Gun Gantlet"); Engine.Step();
        // Loading Gun Gantlet with energy 0 and water 2 gives the player hunger 2 and thirst 6.
        Assert.Equal((2f, 6f), (FPSPlayer.instance.hungerInterval, FPSPlayer.instance.thirstInterval));
        Clean();
    }

    [Theory]
    [InlineData(499, 0, "YOU DO NOT HAVE ENOUGH COINS")]
    [InlineData(500, 5, "YOU HAVE REACHED THE MAX UPGRADES")]
    public void AStoreUpgradeIsRefusedWithoutCoinsOrPastFive(int coins, int lvl, string msg)
    {
        PlayerPrefs.SetInt("PlayerCoins", coins); PlayerPrefs.SetInt("EnergySliderUpGrade", lvl);
        DB(); var n = Note(); var r = Obj("Store"); var e = Obj("e", r).AddComponent<Slider>();
        var g = Add<GameStoreManager>(r, ("waterSlider", Obj("w", r).AddComponent<Slider>()), ("energySlider", e));
        r.SetActive(true); Engine.Step();
        g.UpgradePlayerEnergy();
        Assert.Equal(msg, n.text);
        // 499 coins are too few and 500 coins at level 5 hit the cap; neither refusal changes the
        // slider or the coins, and the message clears by 3.1 s.
        Assert.Equal((lvl, coins), ((int)e.value, PlayerDB.instance.GetPlayerCoins()));
        Engine.Run(3.1f); Assert.Equal("", n.text);
    }

    [Theory]
    [InlineData("Top Gun", 0, 5, 2, 12)]
    [InlineData("Hostage", 3, 1, 8, 4)]
    [InlineData("Tutorial", 5, 5, 2, 2)]
    public void TheBoughtLevelsGiveThePlayerItsIntervals(string lvl, int e, int w, float h, float t)
    {
        PlayerPrefs.SetInt("EnergySliderUpGrade", e); PlayerPrefs.SetInt("WaterSliderUpGrade", w);
        var b = Obj("B"); Add<GamePlayeUpgradesManager>(b); b.SetActive(true);
        Level(lvl); Application.LoadLevel(lvl); Engine.Step();
        // The same upgrade levels give different intervals per scene; water 5 gives thirst 12 in
        // Top Gun but 2 in Tutorial.
        Assert.Equal((h, t), (FPSPlayer.instance.hungerInterval, FPSPlayer.instance.thirstInterval));
    }

    [Fact]
    public void TheTopBarShowsRankScoreCoinsAndEnergy()
    {
        foreach (var (k, v) in new[] { ("PlayerEXP", 150), ("TotalScore", 42), ("PlayerCoins", 700), ("PlayerEnergy", 3) }) PlayerPrefs.SetInt(k, v);
        DB(); Engine.Step();
        var r = Obj("Top"); var x = Enumerable.Range(0, 4).Select(_ => Obj("t", r).AddComponent<Text>()).ToArray();
        var sp = new[] { new Sprite(), new Sprite(), new Sprite() }; var im = Obj("i", r).AddComponent<Image>();
        Add<TopBarManager>(r, ("rankText", x[0]), ("totalScoreText", x[1]), ("coinsText", x[2]), ("energyText", x[3]), ("rankImage", im), ("ranksSprites", sp));
        r.SetActive(true);
        // 150 experience gives rank 2, its text and sprite index 2; coins and energy appear only
        // after a step.
        Assert.Same(sp[2], im.sprite); Assert.Equal(("2", "Total Score : 42"), (x[0].text, x[1].text));
        Engine.Step(); Assert.Equal(("700", "3"), (x[2].text, x[3].text));
        // The label reads 200, which is 700 plus the -500.
        PlayerDB.instance.SetPlayerCoins(-500); Engine.Step(); Assert.Equal("200", x[2].text);
    }

    [Fact]
    public void TheIntroCameraZoomsFadesGlitchesAndShowsTheMap()
    {
        var s = Obj("S"); var gl = Obj("G", s); var map = Obj("Map", s); gl.SetActive(false); map.SetActive(false);
        var fan = Add<FanRotate>(s, ("speed", 90f)); var j = new Material(); var t = new Material();
        var r = Obj("Cam"); var cam = r.AddComponent<Camera>();
        Add<MainMenuCamraManager>(r, ("fanRotate", fan), ("jordanMat", j), ("targetMat", t), ("screenGlitch", gl), ("map", map));
        s.SetActive(true); r.SetActive(true); Engine.Step();
        // The country material starts fully transparent.
        Assert.Equal(0, j.color.a);
        r.SendMessage("OnTriggerEnter", Obj("P").AddComponent<BoxCollider>());
        var q = s.transform.rotation.w; Engine.Run(10);
        // Ten seconds after the trigger the fan's speed is 0 and its rotation is the same as when
        // the trigger was sent.
        Assert.Equal((0f, q), (fan.speed, s.transform.rotation.w));
        Assert.InRange(cam.fieldOfView, 22.9f, 23f); Assert.False(map.activeSelf);
        Engine.Run(4);
        // Four more seconds bring both materials to full alpha, show the map, hide the glitch and
        // destroy the camera object, with the glitch logged four times.
        Assert.True(j.color.a >= 1 && t.color.a >= 1 && map.activeSelf && !gl.activeSelf); Assert.False(r);
        Assert.Equal(4, Regex.Matches(log.ToString(), "ShowScreeGlitch").Count);
        Clean();
    }

    [Fact]
    public void TheMainMenuShopShowsAndHides()
    {
        var r = Obj("M"); var m = Menu(r); var g = Objs(3, r, false);
        var s = Add<MainMenuShopManager>(r, ("shopGrp", g[0]), ("MenuGrp", g[1]), ("MenuScreen", g[2]));
        r.SetActive(true);
        s.ShowShopMenu();
        // Showing the shop hides the menu group and the map; hiding it shows the menu group and
        // screen again.
        Assert.True(g[0].activeSelf); Assert.False(g[1].activeSelf || m.Map.activeSelf);
        s.HideShopMenu();
        Assert.Equal("011", Ons(g));
    }

    [Fact]
    public void TheCreditsScrollDownAFrameAtATimeAndWrap()
    {
        var r = Obj("C"); var b = r.AddComponent<Scrollbar>(); b.value = .5f;
        Add<CreditsScrollBarManaegr>(r, ("speed", .25f)); r.SetActive(true);
        Engine.Step(); Assert.Equal(.25f, b.value);
        // Starting at 0.5 with speed 0.25, one step gives 0.25, and the next wraps to 1 instead of
        // going below 0.
        Engine.Step(); Assert.Equal(1f, b.value);
    }

    [Theory]
    [InlineData(true, 1500)]
    [InlineData(false, 0)]
    public void TheSecondPressOpensTheGame(bool open, int exp)
    {
        var r = Obj("B"); var o = Obj("O"); o.SetActive(false);
        var b = Add<OpenGameButton>(r, ("open", open), ("objectToActive", o)); r.SetActive(true); Engine.Step();
        // Only the second click shows the object; with open set it also writes 1500 experience,
        // otherwise it stays 0.
        b.ButtonClicked(); Assert.False(o.activeSelf);
        b.ButtonClicked(); Assert.True(o.activeSelf); Assert.Equal(exp, PlayerPrefs.GetInt("PlayerEXP"));
    }

    [Fact]
    public void AClickedCoinsBoxStopsThenOpensAndShowsItsCoins()
    {
        var r = Obj("Box"); var d = Obj("Door", r).transform; var c = Objs(2, r, false); var bc = r.AddComponent<BoxCollider>();
        var b = Add<CoinsBoxManager>(r, ("coins", c), ("boxExplosion", new GameObject("Boom")), ("myDoor", d), ("speed", 90f), ("neededOpenRotate", .3f));
        r.SetActive(true); Engine.Run(.5f);
        Assert.True(r.transform.rotation.w < .99f);
        b.OnBoxClicked(); Engine.Run(.7f);
        // The click stops the spin within 0.7 s and returns the box to no rotation, with the
        // collider still on.
        Assert.Equal((0f, 1f), (b.speed, r.transform.rotation.w)); Assert.True(bc.enabled);
        Engine.Run(.2f);
        // 0.2 s later the collider is off, the coins are still hidden and a copy of the explosion
        // object exists.
        Assert.False(bc.enabled || c[0].activeSelf); Assert.NotNull(GameObject.Find("Boom(Clone)"));
        Engine.Run(.5f);
        // After 0.5 s more the door has turned past 0.3 and both coins are shown.
        Assert.True(d.rotation.x > .3f && c[0].activeSelf && c[1].activeSelf);
        Clean();
    }
}
