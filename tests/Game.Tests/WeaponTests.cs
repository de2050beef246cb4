/*
 * Checks the weapon bar: dropping a ready weapon, its cooldown, how the reducer and a restart
 * affect it, the level, shop and elite locks, and the special bombs. Dropped names the rockets
 * under the rocket parent that lack a RocketNormal component, with "(Clone)" removed. Ordinary
 * falling rockets are ignored and only weapon drops are listed. Weapons start either from button
 * taps or from WeaponDictionary prefabs instantiated directly.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Xunit;

public class WeaponTests
{
    private static List<string> Dropped(MainController main)
    {
        var names = new List<string>();
        foreach (Transform rocket in main.GameController.RocketParentObject.transform)
        {
            if (rocket.GetComponent<RocketNormal>() == null) names.Add(rocket.name.Replace("(Clone)", ""));
        }
        return names;
    }

    [Fact]
    public void TappingAReadyWeaponDropsItASecondLaterAndStartsItsCooldown()
    {
        MainController main = GameTest.Start();

        Assert.True(Player.Tap("Weapon1"));
        // The cooldown starts on the tap, while the bomb itself appears only a second later.
        Assert.Contains("Weapon1/Title: 00:00:30", Player.ReadScreen());
        Assert.Empty(Dropped(main));
        Player.Wait(1);
        Assert.Equal(new List<string> { "StickyBomb" }, Dropped(main));

        // The sticky bomb's blast is three times a normal rocket's.
        float stickyRadius = 2.5f * 0.3f;
        bool found = false;
        // The bomb may take several seconds to land, so holes are checked after each of up to 10
        // one-second waits. A hole's radius is taken as half its world x scale.
        for (int i = 0; i < 10 && !found; i++)
        {
            Player.Wait(1);
            foreach (Transform hole in main.GameController.HoleParentObject.transform)
            {
                found |= System.Math.Abs(hole.lossyScale.x * 0.5f - stickyRadius) < 0.01f;
            }
        }
        Assert.True(found);

        // A second tap during the cooldown drops nothing.
        Player.Tap("Weapon1");
        Player.Wait(1.5f);
        Assert.Empty(Dropped(main));
        Player.Wait(30);
        Assert.Contains("Weapon1/Title: READY", Player.ReadScreen());
    }

    [Fact]
    public void LevelShopAndEliteLocks()
    {
        var save = new SavegameData { CurrentLevel = 3 };
        save.WeaponShopUnlock.Add(12);
        MainController main = GameTest.Start(save);
        string screen = Player.ReadScreen();

        // Each lock shows in the title: PLANET for a level lock, SHOP until bought (the save
        // unlocks 12), and ELITE for membership.
        Assert.Contains("Weapon2/Title: READY", screen);
        Assert.Contains("Weapon4/Title: PLANET 3", screen);
        Assert.Contains("Weapon12/Title: READY", screen);
        Assert.Contains("Weapon14/Title: SHOP", screen);
        Assert.Contains("Weapon16/Title: ELITE", screen);

        Player.Tap("Weapon4");
        Player.Tap("Weapon14");
        Player.Tap("Weapon16");
        Player.Wait(1.5f);
        // Locked weapons drop nothing, and the level lock's title stays as it was.
        Assert.Empty(Dropped(main));
        Assert.Contains("Weapon4/Title: PLANET 3", Player.ReadScreen());
    }

    [Fact]
    public void TheCooldownIsCutByTheReducerAndResumesAfterARestart()
    {
        MainController main = GameTest.Start();
        // A reducer of 2 turns the 30-second cooldown into 15.
        main.GameController.CooldownReducer = 2;

        Player.Tap("Weapon1");
        Assert.Contains("Weapon1/Title: 00:00:15", Player.ReadScreen());
        Player.Wait(5);
        Player.Quit();

        GameTest.Restart();
        // After the restart the cooldown carries on from what was saved rather than starting over,
        // and ten more seconds finish it.
        Assert.Contains("Weapon1/Title: 00:00:09", Player.ReadScreen());
        Player.Wait(10);
        Assert.Contains("Weapon1/Title: READY", Player.ReadScreen());
    }

    [Fact]
    public void TheRandomBombNeverDrawsItselfAndTheAllBombDropsEachBombRocket()
    {
        MainController main = GameTest.Start();
        main.GameController.IsPlaying = false;
        DataManager data = DataManager.Instance;

        // Weapon 10 drops one bomb for each id from 1 to 9, in id order, named after their
        // prefabs.
        Object.Instantiate(data.WeaponDictionary[10].WeaponPrefab);
        var bombs = new List<string>();
        for (int id = 1; id < 10; id++)
        {
            bombs.Add(data.WeaponDictionary[id].WeaponPrefab.name);
        }
        Assert.Equal(bombs, Dropped(main));

        foreach (Transform rocket in main.GameController.RocketParentObject.transform)
        {
            Object.Destroy(rocket.gameObject);
        }
        // Object.Destroy takes effect at the end of the frame, so a frame is played before the
        // next count.
        Player.Frame();
        // A hundred draws under the seed fixed by NewInstall must never pick the random bomb
        // itself or OneShot.
        for (int i = 0; i < 100; i++)
        {
            Object.Instantiate(data.WeaponDictionary[15].WeaponPrefab);
        }
        Assert.DoesNotContain("RandomBomb", Dropped(main));
        Assert.DoesNotContain("OneShot", Dropped(main));
        Assert.Contains("ZigZagBomb", Dropped(main));
    }

    [Fact]
    public void OneShotEndsTheLevel()
    {
        MainController main = GameTest.Start();
        main.GameController.DropBomb(DataManager.Instance.WeaponDictionary[16].WeaponPrefab, true);

        // It fires for three seconds of play and ends the level once 3.8 real seconds have passed.
        var clock = Stopwatch.StartNew();
        // Real time counts here, so frames are paced with 15 ms sleeps. The loop gives up after 8
        // seconds if the level never advances.
        while (DataManager.Instance.SavegameData.CurrentLevel == 1 && clock.ElapsedMilliseconds < 8000)
        {
            Player.Frame();
            System.Threading.Thread.Sleep(15);
        }
        Assert.Equal(2, DataManager.Instance.SavegameData.CurrentLevel);
    }
}
