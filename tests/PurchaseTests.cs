/*
 * Runs the IAP manager, the coin shop, PlayerDB and a notification together. A paid purchase is
 * simulated with ProcessPurchase on a product looked up through the store controller. That
 * controller only exists after a step, so Paid is used only after Engine.Step.
 */
using CompleteProject;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class PurchaseTests : EngineTest
{
    IapManager shop;
    UnityIAPManager iap;
    Text text;

    public PurchaseTests()
    {
        var go = Obj("IAP");
        // The store controller starts null, so nothing is initialised until the first step logs
        // the product list.
        iap = Add<UnityIAPManager>(go, ("m_StoreController", null));
        shop = Add<IapManager>(go);
        Add<PlayerDB>(go);
        var n = Obj("Notification");
        n.AddComponent<Animator>();
        text = Obj("message", n).AddComponent<Text>();
        Add<Notification>(n);
        n.SetActive(true);
        go.SetActive(true);
    }

    PurchaseProcessingResult Paid(string id) =>
        iap.ProcessPurchase(new PurchaseEventArgs(((IStoreController)Get(iap, "m_StoreController")).products.WithID(id)));

    [Fact]
    public void TheStoreDeclinesAPackAndOnlyAPaidOneAddsCoins()
    {
        Engine.Step();
        Assert.Contains("Store: products get500coins, get1500coins, get5000coins, get15000coins, get100000coins, nonconsumable, subscription", log.ToString());
        // Asking through the shop button ends in a logged purchase failure with no coins.
        // BuyConsumable followed by a processed purchase of the same pack adds 1500.
        shop.GetCoinsButtonClicked("get500coins");
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'get500coins'", log.ToString());
        Assert.Equal(0, PlayerDB.instance.GetPlayerCoins());
        iap.BuyConsumable("get1500coins");
        Assert.Equal(PurchaseProcessingResult.Complete, Paid("get1500coins"));
        Assert.Equal(1500, PlayerPrefs.GetInt("PlayerCoins"));
        shop.ShowIAPprocessMessage("Thank you");
        Assert.Equal("Thank you", text.text);
        Assert.DoesNotContain("Error:", log.ToString());
    }

    [Fact]
    public void APaidPackOtherThanTheOneAskedAddsNothing()
    {
        Engine.Step();
        iap.BuyConsumable("get500coins");
        // Paying for a different pack than the one requested is logged as unrecognized and adds no
        // coins.
        Paid("get1500coins");
        Assert.Contains("Unrecognized product: 'get1500coins'", log.ToString());
        Assert.Equal(0, PlayerDB.instance.GetPlayerCoins());
    }

    [Fact]
    public void APurchaseBeforeSetUpIsNotMade()
    {
        // With no step, the store is not initialised: the buy is refused and no product list is
        // logged.
        iap.BuyConsumable("get500coins");
        Assert.Contains("BuyProductID FAIL. Not initialized.", log.ToString());
        Assert.DoesNotContain("Store:", log.ToString());
    }
}
