using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BoosterTests
{
    [Fact]
    public void TheSpeedBoosterPlaysAnAdThenSpeedsPlayForItsTime()
    {
        MainController main = GameTest.Start();
        Player.Tap("Tabs/Booster");

        Assert.True(Player.Tap("Booster1"));
        Player.Frame();

        Assert.Equal(2, main.GameController.GameSpeedBoost);
        string screen = Player.ReadScreen();
        Assert.Contains("InfoBoosterSpeed/Value: x2", screen);
        Assert.Contains("InfoBoosterSpeed/Time: 00:02:00", screen);
        Assert.Contains("Booster1/Cooldown/Time: 00:02:00", screen);
        Player.Tap("Tabs/Upgrade");
        Assert.Equal(Color.cyan, main.GameUIController.UpgradeContent.Find("SPAWNRATE/Param").GetComponent<Text>().color);

        Player.Wait(121);
        Assert.Equal(1, main.GameController.GameSpeedBoost);
        Assert.Contains("InfoBoosterSpeed/Value: x1", Player.ReadScreen());
        Assert.Equal(Color.white, main.GameUIController.UpgradeContent.Find("SPAWNRATE/Param").GetComponent<Text>().color);
    }

    [Fact]
    public void ASkippedAdGivesNoBoostAndAWeakerBoostWaitsForTheStrongerOne()
    {
        MainController main = GameTest.Start();
        Player.Tap("Tabs/Booster");
        Appodeal.SkipNextVideo();
        Player.Tap("Booster1");
        Player.Frame();
        Assert.Equal(1, main.GameController.GameSpeedBoost);

        Assert.True(main.BoosterManager.UFOSpeed(3, 10));
        Assert.False(main.BoosterManager.BoosterSpeed(2, 120));
        Assert.Equal(3, main.GameController.GameSpeedBoost);
        Player.Wait(10.1f);
        Assert.Equal(1, main.GameController.GameSpeedBoost);
    }

    [Fact]
    public void DiamondBoostersCutCooldownsOnceAtATimeAndWarpTime()
    {
        MainController main = GameTest.Start(new SavegameData { Diamond = 50 });
        Player.Tap("Tabs/Booster");

        Player.Tap("Booster2");
        Assert.Equal(30, DataManager.Instance.SavegameData.Diamond);
        Assert.Equal(2, main.GameController.CooldownReducer);
        Assert.Contains("PopupWhite/Title: COOLDOWN REDUCER", Player.ReadScreen());
        Player.Tap("Booster2");
        Assert.Equal(30, DataManager.Instance.SavegameData.Diamond);

        Player.Tap("Booster3");
        Assert.Equal(0, DataManager.Instance.SavegameData.Diamond);
        Assert.Equal(2 * DataManager.Instance.CurrentEarningParam.Earning, DataManager.Instance.SavegameData.Money);
        Assert.True(main.GameUIController.BoosterContent.Find("Booster3/Disable").gameObject.activeSelf);
        long money = DataManager.Instance.SavegameData.Money;
        Player.Tap("Booster3");
        Assert.Equal(money, DataManager.Instance.SavegameData.Money);

        Player.Quit();
        main = GameTest.Restart();
        Assert.Equal(2, main.GameController.CooldownReducer);
        Assert.Contains("InfoCooldownReducer/Value: x2", Player.ReadScreen());
    }

    [Fact]
    public void TheWatchAdButtonDoublesCashPerHitThenLocksForAMinute()
    {
        MainController main = GameTest.Start();
        main.GameController.IsPlaying = false;
        Transform button = main.GameUIController.transform.Find("WatchAds");
        Player.Wait(2);
        Assert.True(button.childCount > 3);

        Player.Tap("WatchAds");
        main.GameController.IsPlaying = true;
        main.HoleManager.RegisterExplode(new Vector3(0, 2, 0), 0.2f);
        main.GameController.IsPlaying = false;
        Assert.Equal(2 * DataManager.Instance.CurrentPlanetParam.CashGain, DataManager.Instance.SavegameData.Money);

        Player.Wait(121);
        Assert.Equal(1, main.BoosterManager.MoneyMultiply);
        Assert.Contains("WatchAds/Disable/Label: LOCKED", Player.ReadScreen());
        Player.Tap("WatchAds");
        Player.Wait(60);
        Assert.DoesNotContain("LOCKED", Player.ReadScreen());
        Assert.Equal(1, main.BoosterManager.MoneyMultiply);
    }

    [Fact]
    public void TheUfoFliesByEveryFewMinutesAndItsGiftsAreClaimed()
    {
        MainController main = GameTest.Start();
        Assert.False(Player.Tap("UFO"));
        float waited = 0;
        while (!Player.Tap("UFO") && waited < 160)
        {
            Player.Wait(0.5f);
            waited += 0.5f;
        }
        Assert.InRange(waited, 150, 160);
        Assert.Contains("Popups/PopupUFOType", Player.ReadScreen());

        PopupController popups = main.PopupController;
        popups.PopupUFOTypeCollect.ShowGiftDiamond(3);
        Player.Frame();
        Player.Tap("PopupUFOTypeCollect/Collect");
        Assert.Equal(10, DataManager.Instance.SavegameData.Diamond);
        popups.PopupUFOTypeBuy.ShowGiftSpeed(1);
        Player.Frame();
        Player.Tap("PopupUFOTypeBuy/Claim");
        Assert.Equal(3, main.GameController.GameSpeedBoost);
    }

    [Fact]
    public void TheTestPanelGivesTheUfoSpeedBoost()
    {
        MainController main = GameTest.Start();
        Player.Tap("TestBox/btn1");
        Assert.Equal(2, main.GameController.GameSpeedBoost);
        Player.Wait(1.1f);
        Assert.Equal(1, main.GameController.GameSpeedBoost);
    }

    [Fact]
    public void TheStarAndButtonEffectsRemoveThemselves()
    {
        MainController main = GameTest.Start();
        RectTransform rect = main.GameUIController.transform.Find("WatchAds").GetComponent<RectTransform>();
        StarInWinEff burst = BaseController.InstantiatePrefab("Prefabs/Effect/StarInWinEff").GetComponent<StarInWinEff>();
        StarInWinEff chip = BaseController.InstantiatePrefab("Prefabs/Effect/StarInWinEff").GetComponent<StarInWinEff>();
        EffectButton effect = BaseController.InstantiatePrefab("Prefabs/Effect/EffectButton").GetComponent<EffectButton>();

        burst.StartBustEff(rect);
        chip.StartChipEff(rect);
        effect.StartEff(rect.GetComponent<Image>());
        Player.Wait(0.6f);
        Assert.True(effect == null);
        Assert.False(chip == null);
        Assert.True(chip.GetComponent<RectTransform>().anchoredPosition.y != 0);
        Player.Wait(2.6f);
        Assert.True(burst == null);
        Assert.True(chip == null);
    }
}
