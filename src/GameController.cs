/*
 * Runs the play loop. Start builds the first planet, pays offline earnings and places the prestige
 * markers. While IsPlaying holds, Update spawns a rocket each time the spawn interval passes. A
 * hole reaching the core leads to NextLevel, which clears the planet, holes and rockets, raises
 * the saved level and unlocks weapons, then rebuilds the planet a second later through StartLevel.
 * BoosterManager writes GameSpeedBoost and CooldownReducer, and the upgrade values read them;
 * quitting stamps the time that the next offline payout counts from.
 */
using UnityEngine;

/// <summary>
/// Runs the levels: the planet at the centre, the rockets that dig it, and the level's end.
/// </summary>
public class GameController : BaseController
{
    public GameObject PlanetParentObject;
    public GameObject HoleParentObject;
    public GameObject RocketParentObject;
    public GameObject RocketTrails;
    public GameObject ExplosiveGroup;

    /// <summary>
    /// Divides the spawn interval and multiplies gravity; 1 means no boost, and BoosterManager sets
    /// it back to 1 when a speed boost ends.
    /// </summary>
    public float GameSpeedBoost = 1;
    /// <summary>
    /// Set by BoosterManager while a cooldown reducer runs; any value above 1 makes BoosterManager
    /// refuse another reducer.
    /// </summary>
    public float CooldownReducer = 1;
    /// <summary>
    /// False during the one-second gap between levels; both spawning and NextLevel stop on it.
    /// </summary>
    public bool IsPlaying;
    public bool AUTO_PLAY_MODE = false;
    public bool SettingEnableSound = true;
    public bool IsPlaySoundExplodeNormal;
    public float SoundEffectExplodeDelay;
    public float MaxSoundEffectExplodeDelay;

    // Rockets and bombs start on this circle round the planet.
    private float SpawnRadius = 7f;
    /// <summary>
    /// Radius of the circle on which the prestige markers sit, evenly spaced.
    /// </summary>
    private float PrestigeRadius = 4.5f;
    /// <summary>
    /// Seconds since the last rocket; it is set to 0 on each spawn, so time beyond the interval is
    /// dropped.
    /// </summary>
    private float SpawnTime;

    public override void Start()
    {
        SettingEnableSound = DataManager.Instance.SettingData.Sound;
        // The cached Sound flag follows later setting changes through this callback.
        DataManager.Instance.OnSettingChangeCallback.Add(() => SettingEnableSound = DataManager.Instance.SettingData.Sound);

        // Only the first planet is built here; each later one comes from StartLevel.
        CreatePlanet();
        OfflineEarning();

        int prestigeCount = DataManager.Instance.SavegameData.PrestigeUnlock;
        for (int i = 0; i < prestigeCount; i++)
        {
            Transform prestige = InstantiatePrefab("Prefabs/Prestige").transform;
            prestige.SetParent(transform);
            // The angle 2πi/n spreads the markers evenly: with 4 markers they sit at 0, 90, 180
            // and 270 degrees on the 4.5 circle.
            prestige.position = MathHelper.SetPostionOnCircleByAngle(Mathf.PI * 2 * i / prestigeCount, PrestigeRadius);
            // Turns each marker's up axis toward the world origin.
            prestige.up = -prestige.position;
        }

        IsPlaying = true;
    }

    void Update()
    {
        // The small explosion sounds once per window of MaxSoundEffectExplodeDelay seconds.
        if (IsPlaySoundExplodeNormal)
        {
            SoundEffectExplodeDelay += Time.deltaTime;
            if (SoundEffectExplodeDelay > MaxSoundEffectExplodeDelay)
            {
                IsPlaySoundExplodeNormal = false;
            }
        }

        if (!IsPlaying)
            return;

        SpawnTime += Time.deltaTime;
        // The interval shrinks with the speed boost: a base of 2 seconds at boost 2 spawns every
        // second.
        if (SpawnTime >= MainController.IncrementalManager.GetSpawrateMultiplier())
        {
            SpawnTime = 0;
            // A random point on the radius-7 spawn circle.
            Vector3 position = MathHelper.RandomPositionOnCircle(SpawnRadius);
            GameObject rocket = Instantiate(Resources.Load<GameObject>("Prefabs/Rocket/RocketNormal"), position, Quaternion.identity);
            rocket.transform.SetParent(RocketParentObject.transform);

            // Accuracy is the share of rockets, in percent, that fly straight at the centre.
            if (Random.Range(0f, 100f) < DataManager.Instance.CurrentAccuracyParam.Value)
            {
                // Aims the rocket at the origin; every other rocket keeps the identity rotation it
                // was made with.
                rocket.transform.up = -position;
            }
        }
    }

    public void DropBomb(GameObject prefab, bool randomPosition)
    {
        // Either a random point on the spawn circle or the top of the circle, straight above the
        // origin.
        Vector3 position = randomPosition ? (Vector3)MathHelper.RandomPositionOnCircle(SpawnRadius) : new Vector3(0, SpawnRadius, 0);
        GameObject bomb = Instantiate(prefab, position, Quaternion.identity);
        bomb.transform.SetParent(RocketParentObject.transform);
    }

    /// <summary>
    /// Spends diamonds only when enough are held; on false nothing changes and nothing is saved.
    /// </summary>
    public bool BuyDiamond(int price)
    {
        if (DataManager.Instance.SavegameData.Diamond < price)
            return false;

        DataManager.Instance.SavegameData.Diamond -= price;
        DataManager.Instance.Savegame();
        return true;
    }

    /// <summary>
    /// The planet has fallen: the world is cleared, the level rises, weapons whose level is now
    /// passed unlock, and the next planet comes a second later.
    /// </summary>
    public void NextLevel()
    {
        // A second call before StartLevel runs does nothing.
        if (!IsPlaying)
            return;
        IsPlaying = false;

        // Destroy removes objects at the end of the frame, so these loops still see every child.
        foreach (GameObject group in new[] { PlanetParentObject, HoleParentObject, RocketParentObject })
        {
            foreach (Transform child in group.transform)
            {
                Destroy(child.gameObject);
            }
        }

        SavegameData save = DataManager.Instance.SavegameData;
        save.CurrentLevel++;

        string unlocked = "";
        foreach (WeaponEntity weapon in DataManager.Instance.WeaponDictionary.Values)
        {
            // CurrentLevel was just raised, so CurrentLevel - 1 is the level just finished:
            // LevelUnlock 3 unlocks when level 3 falls and CurrentLevel becomes 4. LevelUnlock 0
            // never unlocks here.
            if (weapon.LevelUnlock > 0 && weapon.LevelUnlock == save.CurrentLevel - 1)
            {
                MainController.GameUIController.DicButtonWeapons[weapon.ID].UnlockAndReady();
                save.LastWeaponUnlockID = weapon.ID;
                // Joins the names with commas, so two unlocks read "Unlock A, B!".
                unlocked += (unlocked == "" ? "" : ", ") + weapon.Name;
            }
        }

        DataManager.Instance.Savegame();
        MainController.GameUIController.ProgressLevel.UpdateProgress();
        if (unlocked != "")
        {
            MainController.PopupController.PopupAlert.Show("Unlock " + unlocked + "!");
        }

        // After one second, StartLevel builds the next planet and turns IsPlaying back on.
        Invoke("StartLevel", 1f);
    }

    void StartLevel()
    {
        CreatePlanet();
        IsPlaying = true;
    }

    void CreatePlanet()
    {
        PlanetLevelEntity.Param param = DataManager.Instance.CurrentPlanetParam;
        PlanetInfoEntity info = DataManager.Instance.PlanetInfoDictionary[param.PlanetType];

        GameObject planet = Instantiate(info.Prefab, PlanetParentObject.transform.position, Quaternion.identity);
        planet.transform.SetParent(PlanetParentObject.transform);
        // Scales the prefab evenly by the level's PlanetScale.
        planet.transform.localScale = Vector3.one * param.PlanetScale;
        planet.GetComponent<SpriteRenderer>().color = info.Color;
    }

    /// <summary>
    /// The hours since the last quit, times the current Earning, are added to Money.
    /// </summary>
    void OfflineEarning()
    {
        SavegameData save = DataManager.Instance.SavegameData;
        // No quit time stored yet, so there is nothing to pay.
        if (save.TimeOffline == default(System.DateTime))
            return;

        // Fractional hours count: 1.5 hours at Earning 200 gives 300. The cast drops any fraction
        // of money.
        long earning = (long)((System.DateTime.Now - save.TimeOffline).TotalHours * DataManager.Instance.CurrentEarningParam.Earning);
        // A clock set backwards gives a negative value, which is skipped.
        if (earning <= 0)
            return;

        save.Money += earning;
        DataManager.Instance.Savegame();
        MainController.PopupController.PopupAlert.Show("OFFLINE EARNINGS $" + earning);
    }

    void OnApplicationQuit()
    {
        // Stamps the time that OfflineEarning measures from at the next Start.
        DataManager.Instance.SavegameData.TimeOffline = System.DateTime.Now;
        DataManager.Instance.Savegame();
    }
}
