/*
 * Checks the data layer on a fresh install. Each level table must clamp requested levels to its
 * own rows, and weapon and gift ids must run without gaps. A save and settings written through one
 * DataManager must be read back by a newly built one, and a setting change must be stored before
 * its listeners run. NewInstall clears PlayerPrefs and drops the cached instance, so
 * DataManager.Instance reloads everything. The last two tests need no install.
 */
using System.Collections.Generic;
using Xunit;

public class DataTests
{
    [Fact]
    public void EveryTableLoadsAndClampsLevelsToItsRows()
    {
        GameTest.NewInstall();
        DataManager data = DataManager.Instance;

        // Keys start at 1 and the top key equals Count. A request of 1000 above it, or of 0 or
        // less below it, must return the very same row object, which Assert.Same checks by
        // reference.
        Assert.Same(data.PlanetLevelDictionary[data.PlanetLevelDictionary.Count], data.GetPlanetParam(1000));
        Assert.Same(data.PlanetLevelDictionary[1], data.GetPlanetParam(0));
        Assert.Same(data.PowerLevelDictionary[data.PowerLevelDictionary.Count], data.GetPowerParam(1000));
        Assert.Same(data.PowerLevelDictionary[1], data.GetPowerParam(-3));
        Assert.Same(data.SpawnrateLevelDictionary[data.SpawnrateLevelDictionary.Count], data.GetSpawnrateParam(1000));
        Assert.Same(data.SpawnrateLevelDictionary[1], data.GetSpawnrateParam(0));
        Assert.Same(data.GravityLevelDictionary[data.GravityLevelDictionary.Count], data.GetGravityParam(1000));
        Assert.Same(data.GravityLevelDictionary[1], data.GetGravityParam(0));
        Assert.Same(data.AccuracyLevelDictionary[data.AccuracyLevelDictionary.Count], data.GetAccuracyParam(1000));
        Assert.Same(data.AccuracyLevelDictionary[1], data.GetAccuracyParam(0));
        Assert.Same(data.EarningLevelDictionary[data.EarningLevelDictionary.Count], data.GetEarningParam(1000));
        Assert.Same(data.EarningLevelDictionary[1], data.GetEarningParam(0));

        // Weapon ids run 1..N (the random bomb draws from them) and every planet type has its info.
        for (int id = 1; id <= data.WeaponDictionary.Count; id++)
        {
            Assert.Equal(id, data.WeaponDictionary[id].ID);
            Assert.NotNull(data.WeaponDictionary[id].WeaponPrefab);
        }
        // Id 15 is pinned by name because WeaponTests instantiates that entry as the random bomb.
        Assert.Equal("RandomBomb", data.WeaponDictionary[15].Name);
        Assert.Equal(8, data.PlanetInfoDictionary.Count);
        Assert.All(data.PlanetInfoDictionary.Values, info => Assert.NotNull(info.Prefab));
        Assert.NotEmpty(data.BoosterDictionary);
        Assert.NotEmpty(data.MissileShopDictionary);
        Assert.NotEmpty(data.ShopDictionary);
        for (int id = 1; id <= data.UFOGiftDictionary.Count; id++)
        {
            Assert.Equal(id, data.UFOGiftDictionary[id].ID);
        }
    }

    [Fact]
    public void SaveAndSettingWrittenByOneDataManagerAreReadByTheNext()
    {
        GameTest.NewInstall();
        // Money and the unlock are written by an explicit Savegame call. Music is never saved by
        // hand, so its survival shows that assigning a setting stores it.
        DataManager.Instance.SavegameData.Money = 1234;
        DataManager.Instance.SavegameData.WeaponShopUnlock.Add(12);
        DataManager.Instance.Savegame();
        DataManager.Instance.SettingData.Music = false;

        // The next DataManager.Instance loads only from PlayerPrefs, so the asserts below see only
        // what was persisted.
        GameTest.FreshDataManager();

        Assert.Equal(1234, DataManager.Instance.SavegameData.Money);
        Assert.Equal(new List<int> { 12 }, DataManager.Instance.SavegameData.WeaponShopUnlock);
        Assert.False(DataManager.Instance.SettingData.Music);
        // Sound was never touched, so it must come back at its default, true.
        Assert.True(DataManager.Instance.SettingData.Sound);
    }

    [Fact]
    public void SettingChangeRunsEveryListenerAfterWritingIt()
    {
        GameTest.NewInstall();
        DataManager data = DataManager.Instance;
        var seen = new List<string>();
        // This listener reads the stored JSON at the moment it runs. Seeing Sound false there
        // proves the write happens before the listeners are called, in the order they were added.
        data.OnSettingChangeCallback.Add(() => seen.Add("first " + UnityEngine.PlayerPrefs.GetString("SettingData").Contains("\"Sound\":false")));
        data.OnSettingChangeCallback.Add(() => seen.Add("second"));

        data.SettingData.Sound = false;

        Assert.Equal(new List<string> { "first True", "second" }, seen);
    }

    [Fact]
    public void TimeFormatsWrapAtADay()
    {
        // 90061 seconds is one day, one hour, one minute and one second. The day is dropped,
        // leaving 01:01:01.
        Assert.Equal("01:01:01", TimeHelper.TimeCooldown(90061));
        Assert.Equal("00:02:05", TimeHelper.TimeCooldown(125));
        Assert.Equal("01h:01m:01s", TimeHelper.TimeCooldownWithUnit(90061));
    }

    [Fact]
    public void SwapTwoElementSwapsOrIgnoresAnIndexPastTheEnd()
    {
        var list = new List<int> { 1, 2, 3 };
        Util.SwapTwoElement(list, 0, 2);
        Assert.Equal(new List<int> { 3, 2, 1 }, list);

        // Index 3 is past the end of a three-item list, so the call must leave the list as it was
        // and not throw.
        Util.SwapTwoElement(list, 1, 3);
        Assert.Equal(new List<int> { 3, 2, 1 }, list);
    }
}
