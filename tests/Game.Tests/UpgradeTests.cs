/*
 * Checks the upgrades held by IncrementalManager: buying a level by tap, the rules AddLevel keeps,
 * and how spawn rate, gravity and accuracy levels become multipliers and rocket aim. Levels and
 * money live in DataManager.Instance.SavegameData, and prices and values come from the level
 * tables. Expected values are therefore computed from GetPowerParam and its siblings rather than
 * fixed.
 */
using UnityEngine;
using Xunit;

public class UpgradeTests
{
    [Fact]
    public void TappingARowBuysTheNextLevelAndWidensTheBlasts()
    {
        MainController main = GameTest.Start(new SavegameData { Money = 1000 });
        // A new save starts at level 1, so this is the price of level 2.
        long price = DataManager.Instance.GetPowerParam(2).Cost;

        Assert.True(Player.Tap("POWER"));

        Assert.Equal(2, main.IncrementalManager.IncData[ETypeIncremental.POWER].ActualLevel);
        Assert.Equal(1000 - price, DataManager.Instance.SavegameData.Money);
        // The purchase is already written to PlayerPrefs.
        Assert.Contains("\"LevelPower\":2", PlayerPrefs.GetString("SaveGameData"));
        Assert.Contains("POWER/Level: LEVEL 2", Player.ReadScreen());
        Assert.Contains("POWER/LevelUp: +2", Player.ReadScreen());

        Player.Wait(5);
        Transform holes = main.GameController.HoleParentObject.transform;
        Transform newest = holes.GetChild(holes.childCount - 1);
        // The newest hole's world radius is 2.5 times the square root of the power value over the
        // planet value, times 0.1. For example, values 4 and 1 give 2.5 × 2 × 0.1 = 0.5.
        float expected = 2.5f * Mathf.Sqrt(DataManager.Instance.GetPowerParam(2).Value / DataManager.Instance.CurrentPlanetParam.Value) * 0.1f;
        Assert.Equal(expected, newest.lossyScale.x * newest.GetComponent<CircleCollider2D>().radius, 3);
    }

    [Fact]
    public void AddLevelRefusesWhenShortOrAtTheTopAndIgnoreCheckIsFree()
    {
        MainController main = GameTest.Start(new SavegameData { Money = 10 });
        IncrementalManager inc = main.IncrementalManager;

        // 10 money cannot pay for the next level, so AddLevel returns 0 and changes neither level
        // nor money.
        Assert.Equal(0, inc.AddLevel(ETypeIncremental.SPAWNRATE, 1, false));
        Assert.Equal(1, DataManager.Instance.SavegameData.LevelSpawnrate);
        Assert.Equal(10, DataManager.Instance.SavegameData.Money);

        // With the third argument true, two levels are added free and the new level, 3, is
        // returned. GetPrice then gives level 4's cost.
        Assert.Equal(3, inc.AddLevel(ETypeIncremental.SPAWNRATE, 2, true));
        Assert.Equal(3, DataManager.Instance.SavegameData.LevelSpawnrate);
        Assert.Equal(10, DataManager.Instance.SavegameData.Money);
        Assert.Equal(DataManager.Instance.GetSpawnrateParam(4).Cost, inc.GetPrice(ETypeIncremental.SPAWNRATE));

        int max = inc.GetMaxLevel(ETypeIncremental.SPAWNRATE);
        Assert.Equal(DataManager.Instance.SpawnrateLevelDictionary.Count, max);
        // Adding max levels from level 3 would overshoot. The level stops at max, and GetPrice
        // gives the top row's cost.
        inc.AddLevel(ETypeIncremental.SPAWNRATE, max, true);
        Assert.Equal(DataManager.Instance.GetSpawnrateParam(max).Cost, inc.GetPrice(ETypeIncremental.SPAWNRATE));
        DataManager.Instance.SavegameData.Money = long.MaxValue;
        // At the top even unlimited money buys nothing: 0 is returned and money is untouched.
        Assert.Equal(0, inc.AddLevel(ETypeIncremental.SPAWNRATE, 1, false));
        Assert.Equal(long.MaxValue, DataManager.Instance.SavegameData.Money);
    }

    [Fact]
    public void SpawnRateAndGravityFollowTheSpeedBoost()
    {
        MainController main = GameTest.Start(new SavegameData { LevelSpawnrate = 3, LevelGravity = 2 });
        IncrementalManager inc = main.IncrementalManager;
        float spawn = DataManager.Instance.GetSpawnrateParam(3).Value;
        GravityLevelEntity.Param gravity = DataManager.Instance.GetGravityParam(2);

        // A boost of 2 halves the spawn multiplier and doubles gravity's. The speed multiplier
        // ignores the boost.
        main.GameController.GameSpeedBoost = 2;

        Assert.Equal(spawn / 2, inc.GetSpawrateMultiplier(), 5);
        Assert.Equal(gravity.Value * 2, inc.GetGravityMultiplier(), 5);
        Assert.Equal(gravity.ValueSpeed, inc.GetSpeedMultiplier(), 5);
    }

    [Theory]
    [InlineData(1, 0, 0)]
    [InlineData(20, 80, 100)]
    public void AccuracyIsTheShareOfRocketsAimedAtTheCentre(int level, int minPercent, int maxPercent)
    {
        MainController main = GameTest.Start(new SavegameData { LevelAccuracy = level });
        Transform rockets = main.GameController.RocketParentObject.transform;
        int aimed = 0;
        int spawned = 0;
        // Frames are played until 40 rockets have spawned. A frame that adds no child is skipped.
        while (spawned < 40)
        {
            int before = rockets.childCount;
            Player.Frame();
            if (rockets.childCount <= before) continue;
            Transform rocket = rockets.GetChild(rockets.childCount - 1);
            spawned++;
            // A rocket counts as aimed when its up vector is within about 2.6 degrees of pointing
            // at the world origin.
            if (Vector3.Dot(rocket.up, -rocket.position.normalized) > 0.999f) aimed++;
        }
        // The percentage is an integer: 34 aimed of 40 gives 85.
        Assert.InRange(aimed * 100 / spawned, minPercent, maxPercent);
    }
}
