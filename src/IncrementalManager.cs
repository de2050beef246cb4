/*
 * Tracks the five upgrade levels and turns them into prices and play values. Awake copies each
 * saved level into IncData. AddLevel charges the next price from Money, keeps the level between 1
 * and the row count of the cost table, and writes it back into the save through the ref that
 * SavedLevel returns. Prices come from the Cost column of the type's level table in DataManager.
 * The spawn interval and gravity read DataManager's current parameters and scale them by the game
 * speed boost.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The five upgrades: their levels, kept in the save, the price of the next level, and the values
/// that play reads from them.
/// </summary>
public class IncrementalManager : BaseController
{
    public Dictionary<ETypeIncremental, IncrementalData> IncData = new Dictionary<ETypeIncremental, IncrementalData>();

    public override void Awake()
    {
        foreach (ETypeIncremental type in System.Enum.GetValues(typeof(ETypeIncremental)))
        {
            // Read from the save only here; after that, AddLevel keeps IncData and the save in
            // step.
            IncData[type] = new IncrementalData { Type = type, ActualLevel = SavedLevel(type) };
        }
    }

    /// <summary>
    /// The Cost of the next level's row; at the last level, that row's.
    /// </summary>
    public long GetPrice(ETypeIncremental type)
    {
        // Clamped to 1..Count: level 3 of 10 prices row 4, level 10 stays on row 10, and level 0
        // prices row 1. Rows must be keyed 1 to Count with no gaps.
        Dictionary<int, long> costs = Costs(type);
        return costs[Mathf.Clamp(IncData[type].ActualLevel + 1, 1, costs.Count)];
    }

    public int GetMaxLevel(ETypeIncremental type)
    {
        // The maximum is the number of cost rows, not the highest key.
        return Costs(type).Count;
    }

    /// <summary>
    /// Charges the price unless ignoreCheck, raises the level and saves; returns the new level, or
    /// 0 when nothing was bought.
    /// </summary>
    public int AddLevel(ETypeIncremental type, int amount, bool ignoreCheck)
    {
        IncrementalData data = IncData[type];
        int maxLevel = GetMaxLevel(type);
        // At the top level nothing is charged and 0 is returned.
        if (data.ActualLevel >= maxLevel)
            return 0;

        SavegameData save = DataManager.Instance.SavegameData;
        // With ignoreCheck the level is granted free, with no money test.
        if (!ignoreCheck)
        {
            long price = GetPrice(type);
            if (save.Money < price)
                return 0;
            save.Money -= price;
        }

        // The clamp caps any overshoot: amount 5 at level 8 of 10 gives 10. A negative amount can
        // lower the level, but not below 1.
        data.ActualLevel = Mathf.Clamp(data.ActualLevel + amount, 1, maxLevel);
        // Assigning through the returned ref writes straight into the save's field.
        SavedLevel(type) = data.ActualLevel;
        DataManager.Instance.Savegame();
        return data.ActualLevel;
    }

    /// <summary>
    /// Seconds between two rockets.
    /// </summary>
    public float GetSpawrateMultiplier()
    {
        return DataManager.Instance.CurrentSpawnrateParam.Value / MainController.GameController.GameSpeedBoost;
    }

    public float GetGravityMultiplier()
    {
        // Gravity grows with the boost: 0.5 at boost 2 gives 1.
        return DataManager.Instance.CurrentGravityParam.Value * MainController.GameController.GameSpeedBoost;
    }

    public float GetSpeedMultiplier()
    {
        // Not scaled by the speed boost, unlike spawn rate and gravity.
        return DataManager.Instance.CurrentGravityParam.ValueSpeed;
    }

    /// <summary>
    /// Returns a ref so that AddLevel can assign the saved level directly; EARNINGS and any
    /// unlisted value fall to LevelEarnings.
    /// </summary>
    private ref int SavedLevel(ETypeIncremental type)
    {
        SavegameData save = DataManager.Instance.SavegameData;
        switch (type)
        {
            case ETypeIncremental.POWER:
                return ref save.LevelPower;
            case ETypeIncremental.SPAWNRATE:
                return ref save.LevelSpawnrate;
            case ETypeIncremental.GRAVITY:
                return ref save.LevelGravity;
            case ETypeIncremental.ACCURACY:
                return ref save.LevelAccuracy;
            default:
                return ref save.LevelEarnings;
        }
    }

    /// <summary>
    /// Builds a new level-to-Cost dictionary on every call, so each price lookup copies the table.
    /// </summary>
    private Dictionary<int, long> Costs(ETypeIncremental type)
    {
        DataManager data = DataManager.Instance;
        switch (type)
        {
            case ETypeIncremental.POWER:
                return data.PowerLevelDictionary.ToDictionary(e => e.Key, e => e.Value.Cost);
            case ETypeIncremental.SPAWNRATE:
                return data.SpawnrateLevelDictionary.ToDictionary(e => e.Key, e => e.Value.Cost);
            case ETypeIncremental.GRAVITY:
                return data.GravityLevelDictionary.ToDictionary(e => e.Key, e => e.Value.Cost);
            case ETypeIncremental.ACCURACY:
                return data.AccuracyLevelDictionary.ToDictionary(e => e.Key, e => e.Value.Cost);
            default:
                return data.EarningLevelDictionary.ToDictionary(e => e.Key, e => e.Value.Cost);
        }
    }
}
