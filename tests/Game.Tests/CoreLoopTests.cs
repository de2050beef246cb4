using System;
using UnityEngine;
using Xunit;

public class CoreLoopTests
{
    [Fact]
    public void RocketsSpawnAndDigHolesThatEarnTheLevelsCash()
    {
        MainController main = GameTest.Start();
        Transform planets = main.GameController.PlanetParentObject.transform;
        Assert.Equal(1, planets.childCount);
        Assert.NotNull(planets.GetChild(0).GetComponent<PlanetNormal>());

        // Fifteen seconds of play must be enough to dig more than five holes.
        Player.Wait(15);

        // The test reads _HoleName as the count of holes dug so far. Money must equal that count
        // times the planet's CashGain, so 8 holes at 10 each gives 80.
        int holes = main.HoleManager._HoleName;
        Assert.True(holes > 5, holes + " holes");
        Assert.True(main.GameController.RocketParentObject.transform.childCount > 0);
        Assert.Equal(holes * DataManager.Instance.CurrentPlanetParam.CashGain, DataManager.Instance.SavegameData.Money);
        Assert.Empty(Player.Errors);
    }

    [Fact]
    public void AStandardRocketFliesInAsTheBaseRocketDoes()
    {
        GameTest.Start();
        GameObject rocket = new GameObject("RocketStandard");
        rocket.transform.position = new Vector3(0, 8, 0);
        rocket.AddComponent<RocketStandard>();

        Player.Wait(0.5f);

        // Starting at y 8, half a second of flight must bring the rocket to between 0 and 7. So it
        // has moved inward without passing below the centre.
        Assert.InRange(rocket.transform.position.y, 0, 7);
    }

    [Fact]
    public void AHoleOverTheCoreEndsTheLevelAndUnlocksItsWeapons()
    {
        MainController main = GameTest.Start();
        Player.Wait(3);

        // A blast this close to the centre reaches the core. One frame later the level must be 2,
        // the planet and its holes gone and the new level already in the saved JSON.
        main.HoleManager.RegisterExplode(new Vector3(0.1f, 0, 0), 0.3f);
        Player.Frame();

        SavegameData save = DataManager.Instance.SavegameData;
        Assert.Equal(2, save.CurrentLevel);
        Assert.Equal(0, main.GameController.PlanetParentObject.transform.childCount);
        Assert.Equal(0, main.GameController.HoleParentObject.transform.childCount);
        Assert.Contains("\"CurrentLevel\":2", PlayerPrefs.GetString("SaveGameData"));
        Assert.Equal(2, save.LastWeaponUnlockID);
        Assert.Contains("Unlock BumpBomb!", Player.ReadScreen());
        Assert.Contains("WeaponBar/Weapon2/Title: READY", Player.ReadScreen());

        // The next planet appears only after a delay. 1.5 s must be enough for it to spawn and for
        // play to resume.
        Player.Wait(1.5f);
        Assert.Equal(1, main.GameController.PlanetParentObject.transform.childCount);
        Assert.True(main.GameController.IsPlaying);
    }

    [Fact]
    public void ARestartKeepsTheSaveAndPaysTheHoursOffline()
    {
        GameTest.Start(new SavegameData { Money = 100, Diamond = 7, CurrentLevel = 2, LevelEarnings = 2 });
        Player.Wait(1);
        long money = DataManager.Instance.SavegameData.Money;
        Player.Quit();
        // Backdating the offline time by two hours before saving makes the restart pay two hours
        // of level 2's Earning. The range allows one either way, so an Earning of 50 accepts 99 to
        // 101.
        DataManager.Instance.SavegameData.TimeOffline = DateTime.Now.AddHours(-2);
        DataManager.Instance.Savegame();

        GameTest.Restart();

        SavegameData save = DataManager.Instance.SavegameData;
        long earning = DataManager.Instance.GetEarningParam(2).Earning;
        Assert.InRange(save.Money - money, 2 * earning - 1, 2 * earning + 1);
        Assert.Equal(7, save.Diamond);
        Assert.Equal(2, save.CurrentLevel);
        Assert.Contains("PopupAlert/Content: OFFLINE EARNINGS $", Player.ReadScreen());
    }

    [Fact]
    public void EachPrestigeOrbitsAndFiresMiniRockets()
    {
        MainController main = GameTest.Start(new SavegameData { PrestigeUnlock = 2 });
        int prestiges = 0;
        foreach (Transform child in main.transform)
        {
            if (child.GetComponent<Prestige>() != null) prestiges++;
        }
        Assert.Equal(2, prestiges);

        // After this wait there must be exactly as many mini rockets as prestiges.
        Player.Wait(2.5f);

        int minis = 0;
        foreach (Transform rocket in main.GameController.RocketParentObject.transform)
        {
            if (rocket.GetComponent<RocketMini>() != null) minis++;
        }
        Assert.Equal(2, minis);
    }

    [Fact]
    public void RegenerateClosesTheOldestHole()
    {
        MainController main = GameTest.Start();
        main.HoleManager.RegisterExplode(new Vector3(0, 1.9f, 0), 0.2f);
        main.HoleManager.RegisterExplode(new Vector3(0, -1.9f, 0), 0.2f);
        Transform holes = main.GameController.HoleParentObject.transform;
        // The newest hole is remembered so the test can check that Regenerate keeps it and closes
        // the first one, at y 1.9.
        Transform newest = holes.GetChild(holes.childCount - 1);

        main.HoleManager.Regenerate();
        Player.Frame();

        Assert.Equal(newest, holes.GetChild(holes.childCount - 1));
        Assert.Null(Physics2D.OverlapPoint(new Vector2(0, 1.9f), LayerMask.GetMask("Hole")));
    }

    [Fact]
    public void BuyDiamondTakesOnlyWhatThereIs()
    {
        MainController main = GameTest.Start(new SavegameData { Diamond = 10 });

        // Asking for one diamond more than the balance fails and leaves the balance alone.
        // Spending exactly the balance succeeds and leaves zero.
        Assert.False(main.GameController.BuyDiamond(11));
        Assert.Equal(10, DataManager.Instance.SavegameData.Diamond);
        Assert.True(main.GameController.BuyDiamond(10));
        Assert.Equal(0, DataManager.Instance.SavegameData.Diamond);
    }

    [Fact]
    public void TheSmallExplosionSoundWindowClosesAfterItsMaximum()
    {
        MainController main = GameTest.Start();
        main.GameController.IsPlaySoundExplodeNormal = true;
        main.GameController.SoundEffectExplodeDelay = 0;
        main.GameController.MaxSoundEffectExplodeDelay = 0.5f;

        // With a 0.5 s maximum, the flag still holds at 0.4 s and has cleared by 0.6 s.
        Player.Wait(0.4f);
        Assert.True(main.GameController.IsPlaySoundExplodeNormal);
        Player.Wait(0.2f);
        Assert.False(main.GameController.IsPlaySoundExplodeNormal);
    }
}
