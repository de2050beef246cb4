/*
 * Drives the missile and shop tabs by taps and checks what each purchase spends, grants and shows.
 * Store purchases are answered unpaid unless a test calls Store.AnswerPaidForTests(true). The paid
 * test resets it to false in a finally block, so later tests see unpaid answers again. Results are
 * read from SavegameData and from Player.ReadScreen, whose lines pair a UI path with its text.
 */
using Billing;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    [Fact]
    public void BuyingAMissileWithDiamondsUnlocksItsWeapon()
    {
        MainController main = GameTest.Start(new SavegameData { Diamond = 110 });
        Player.Tap("Tabs/Missile");

        // Tap's result is true here. It is false when the target's panel is hidden, as the last
        // test shows.
        Assert.True(Player.Tap("Missile1"));

        // 110 diamonds drop to 60 and weapon id 12 is unlocked, which the weapon bar then shows as
        // READY.
        Assert.Equal(60, DataManager.Instance.SavegameData.Diamond);
        Assert.Contains(12, DataManager.Instance.SavegameData.WeaponShopUnlock);
        string screen = Player.ReadScreen();
        Assert.Contains("PopupAlert/Content: Unlock Gatcha5 Success!", screen);
        Assert.Contains("Missile1/Unlocked/Label: OWNED", screen);
        Assert.Contains("Weapon12/Title: READY", screen);
        Player.Tap("Weapon12");
        Player.Wait(1);
        Assert.NotNull(main.GameController.RocketParentObject.transform.Find("Gatcha5(Clone)"));

        // Tapping the owned Missile1 again and tapping Missile2 with 60 diamonds must spend
        // nothing and unlock nothing more.
        Player.Tap("Missile1");
        Player.Tap("Missile2");
        Assert.Equal(60, DataManager.Instance.SavegameData.Diamond);
        Assert.Single(DataManager.Instance.SavegameData.WeaponShopUnlock);
        Assert.True(main.GameUIController.MissileContent.Find("Missile2/Disable").gameObject.activeSelf);
        Assert.Contains("Weapon14/Title: SHOP", Player.ReadScreen());
    }

    [Fact]
    public void TheStoreAnswersUnpaidSoNothingIsGranted()
    {
        GameTest.Start(new SavegameData { Diamond = 5 });
        Player.Tap("Tabs/Shop");
        Assert.Contains("Shop2/Price: $4.99", Player.ReadScreen());

        Player.Tap("Shop2");
        // An unpaid answer shows the failure alert.
        Assert.Contains("PopupAlert/Content: Purchase DIAMONDS failed!", Player.ReadScreen());
        Player.Tap("Shop4");
        Player.Tap("Shop5");
        Player.Tap("PopupMembership/Buy");

        SavegameData save = DataManager.Instance.SavegameData;
        // Nothing was granted: diamonds stay at 5, no-ads and elite stay off, and weapon 16 keeps
        // its elite lock.
        Assert.Equal(5, save.Diamond);
        Assert.False(save.IsNoAds);
        Assert.False(save.IsElite);
        Assert.Contains("Weapon16/Title: ELITE", Player.ReadScreen());
    }

    [Fact]
    public void PaidPurchasesGrantDiamondsNoAdsAndMembership()
    {
        MainController main = GameTest.Start(new SavegameData { Diamond = 5 });
        Player.Tap("Tabs/Shop");
        Store.AnswerPaidForTests(true);
        try
        {
            Player.Tap("Shop2");
            Player.Tap("Shop4");
            Player.Tap("Shop5");
            Player.Tap("PopupMembership/Buy");
        }
        finally
        {
            Store.AnswerPaidForTests(false);
        }

        SavegameData save = DataManager.Instance.SavegameData;
        // The starting 5 diamonds grow by 500 and 50, 555 in all.
        Assert.Equal(5 + 500 + 50, save.Diamond);
        Assert.True(save.IsNoAds);
        Assert.True(save.IsElite);
        // Shop4 and Shop5 show their Disable overlay once bought.
        Assert.True(main.GameUIController.ShopContent.Find("Shop4/Disable").gameObject.activeSelf);
        Assert.True(main.GameUIController.ShopContent.Find("Shop5/Disable").gameObject.activeSelf);
        Assert.Contains("Weapon16/Title: READY", Player.ReadScreen());
    }

    [Fact]
    public void AShopCardGivenADiamondPackAfterNoAdsShowsItsAmount()
    {
        MainController main = GameTest.Start();
        Player.Tap("Tabs/Shop");
        ButtonShop card = main.GameUIController.ShopContent.Find("Shop4").GetComponent<ButtonShop>();

        // Handing Shop4 pack 2 checks that SetInfo redraws the card as a diamond pack, 500 with 50
        // free.
        card.SetInfo(DataManager.Instance.ShopDictionary[2]);

        string screen = Player.ReadScreen();
        Assert.Contains("Shop4/Value: 500", screen);
        Assert.Contains("Shop4/Free: (50 FREE)", screen);
    }

    [Fact]
    public void TabsSwitchPanelsAndHighlightTheTappedTab()
    {
        MainController main = GameTest.Start();
        Transform canvas = main.GameUIController.transform;

        Player.Tap("Tabs/Shop");

        Assert.True(canvas.Find("Panels/Shop").gameObject.activeSelf);
        Assert.False(canvas.Find("Panels/Upgrade").gameObject.activeSelf);
        Assert.Equal(Color.white, canvas.Find("Tabs/Shop").GetComponent<Image>().color);
        // The tab that was not tapped has a fully transparent image.
        Assert.Equal(0, canvas.Find("Tabs/Upgrade").GetComponent<Image>().color.a);
        // With the upgrade panel hidden, tapping POWER is reported as not handled.
        Assert.False(Player.Tap("POWER"));
    }
}
