/*
 * Lazily created singleton that loads the static game tables from Resources into dictionaries. It
 * then loads settings and progress from PlayerPrefs as JSON, or creates defaults, and writes them
 * straight back. The Current*Param properties look up each table with the level stored in the
 * save. Setting changes reach SaveSetting through SettingData.OnValueChanged; SaveSetting persists
 * the settings and then runs every registered callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

public class DataManager
{
	public SavegameData SavegameData;
	public SettingData SettingData;
	private static DataManager _instance;

	/// <summary>
	/// Empty while the constructor runs, so callbacks added afterwards only run on later setting
	/// saves.
	/// </summary>
	public List<Action> OnSettingChangeCallback = new List<Action>();

	public Dictionary<int, PlanetLevelEntity.Param> PlanetLevelDictionary = new Dictionary<int, PlanetLevelEntity.Param>();

	public Dictionary<int, PowerLevelEntity.Param> PowerLevelDictionary = new Dictionary<int, PowerLevelEntity.Param>();

	public Dictionary<int, SpawnrateLevelEntity.Param> SpawnrateLevelDictionary = new Dictionary<int, SpawnrateLevelEntity.Param>();

	public Dictionary<int, GravityLevelEntity.Param> GravityLevelDictionary = new Dictionary<int, GravityLevelEntity.Param>();

	public Dictionary<int, AccuracyLevelEntity.Param> AccuracyLevelDictionary = new Dictionary<int, AccuracyLevelEntity.Param>();

	public Dictionary<int, EarningLevelEntity.Param> EarningLevelDictionary = new Dictionary<int, EarningLevelEntity.Param>();

	public Dictionary<int, WeaponEntity> WeaponDictionary = new Dictionary<int, WeaponEntity>();

	public Dictionary<PlanetType, PlanetInfoEntity> PlanetInfoDictionary = new Dictionary<PlanetType, PlanetInfoEntity>();

	public Dictionary<int, BoosterEntity> BoosterDictionary = new Dictionary<int, BoosterEntity>();

	public Dictionary<int, MissileShopEntity> MissileShopDictionary = new Dictionary<int, MissileShopEntity>();

	public Dictionary<int, ShopEntity> ShopDictionary = new Dictionary<int, ShopEntity>();

	public Dictionary<int, UFOGiftEntity> UFOGiftDictionary = new Dictionary<int, UFOGiftEntity>();

	private DataManager()
	{
		ImportData();
		InitSettingData();
		InitSaveGameData();
	}

	/// <summary>
	/// Evaluated on every access, so a changed save level takes effect on the next read.
	/// </summary>
	public PlanetLevelEntity.Param CurrentPlanetParam => GetPlanetParam(SavegameData.CurrentLevel);
	public PowerLevelEntity.Param CurrentPowerParam => GetPowerParam(SavegameData.LevelPower);
	public SpawnrateLevelEntity.Param CurrentSpawnrateParam => GetSpawnrateParam(SavegameData.LevelSpawnrate);
	public GravityLevelEntity.Param CurrentGravityParam => GetGravityParam(SavegameData.LevelGravity);
	public AccuracyLevelEntity.Param CurrentAccuracyParam => GetAccuracyParam(SavegameData.LevelAccuracy);
	public EarningLevelEntity.Param CurrentEarningParam => GetEarningParam(SavegameData.LevelEarnings);

	public PlanetLevelEntity.Param GetPlanetParam(int level)
	{
		// Clamps out-of-range levels to the table ends: with 5 rows, level 0 reads row 1 and level
		// 9 reads row 5. LevelIds must run 1..Count without gaps, or the lookup throws
		// KeyNotFoundException; an empty table always throws.
		return PlanetLevelDictionary[Mathf.Clamp(level, 1, PlanetLevelDictionary.Count)];
	}

	public PowerLevelEntity.Param GetPowerParam(int level)
	{
		return PowerLevelDictionary[Mathf.Clamp(level, 1, PowerLevelDictionary.Count)];
	}

	public SpawnrateLevelEntity.Param GetSpawnrateParam(int level)
	{
		return SpawnrateLevelDictionary[Mathf.Clamp(level, 1, SpawnrateLevelDictionary.Count)];
	}

	public GravityLevelEntity.Param GetGravityParam(int level)
	{
		return GravityLevelDictionary[Mathf.Clamp(level, 1, GravityLevelDictionary.Count)];
	}

	public AccuracyLevelEntity.Param GetAccuracyParam(int level)
	{
		return AccuracyLevelDictionary[Mathf.Clamp(level, 1, AccuracyLevelDictionary.Count)];
	}

	public EarningLevelEntity.Param GetEarningParam(int level)
	{
		return EarningLevelDictionary[Mathf.Clamp(level, 1, EarningLevelDictionary.Count)];
	}

	/// <summary>
	/// The first access runs all loading in the constructor.
	/// </summary>
	public static DataManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new DataManager();
			}

			return _instance;
		}
	}

	private void ImportData()
	{
		// Each table asset must exist under Resources, since Load returns null when it is missing;
		// ToDictionary throws on a duplicate LevelId.
		PlanetLevelDictionary = Resources.Load<PlanetLevelEntity>("Data/PlanetLevel").Params
			.ToDictionary(e => e.LevelId, e => e);
		PowerLevelDictionary = Resources.Load<PowerLevelEntity>("Data/PowerLevel").Params
			.ToDictionary(e => e.LevelId, e => e);
		SpawnrateLevelDictionary = Resources.Load<SpawnrateLevelEntity>("Data/SpawnrateLevel").Params
			.ToDictionary(e => e.LevelId, e => e);
		GravityLevelDictionary = Resources.Load<GravityLevelEntity>("Data/GravityLevel").Params
			.ToDictionary(e => e.LevelId, e => e);
		AccuracyLevelDictionary = Resources.Load<AccuracyLevelEntity>("Data/AccuracyLevel").Params
			.ToDictionary(e => e.LevelId, e => e);
		EarningLevelDictionary = Resources.Load<EarningLevelEntity>("Data/OfflineEarningLevel").Params
			.ToDictionary(e => e.LevelId, e => e);
		// LoadAll takes every asset of the type in the folder, so IDs must be unique across them.
		WeaponDictionary = Resources.LoadAll<WeaponEntity>("Data/Weapons")
			.ToDictionary(e => e.ID, e => e);
		BoosterDictionary = Resources.LoadAll<BoosterEntity>("Data/Booster")
			.ToDictionary(e => e.ID, e => e);
		MissileShopDictionary = Resources.LoadAll<MissileShopEntity>("Data/Missile")
			.ToDictionary(e => e.ID, e => e);
		ShopDictionary = Resources.LoadAll<ShopEntity>("Data/Shop")
			.ToDictionary(e => e.ID, e => e);
		// Planet info is keyed by its PlanetType enum rather than an int ID.
		PlanetInfoDictionary = Resources.LoadAll<PlanetInfoEntity>("Data/PlanetInfo")
			.ToDictionary(e => e.Type, e => e);
		UFOGiftDictionary = Resources.LoadAll<UFOGiftEntity>("Data/UFOGift")
			.ToDictionary(e => e.ID, e => e);
	}

	/// <summary>
	/// Empty; calling it only forces the singleton to be created.
	/// </summary>
	public void Init()
	{
	}

	public void InitSaveGameData()
	{
		if (PlayerPrefs.HasKey("SaveGameData"))
		{
			var savegameString = PlayerPrefs.GetString("SaveGameData");
			Debug.Log(savegameString);
			// Fields missing from older JSON keep their initializer values, such as levels of 1.
			SavegameData = JsonConvert.DeserializeObject<SavegameData>(savegameString);
		}
		else
		{
			SavegameData = new SavegameData();
		}

		// Writes straight back so the key exists from the first run on.
		Savegame();
	}

	/// <summary>
	/// A non-null argument replaces the held save before writing; a null one persists the current
	/// object.
	/// </summary>
	public void Savegame(SavegameData savegameData = null)
	{
		if (savegameData != null)
		{
			SavegameData = savegameData;
		}

		if (SavegameData != null)
		{
			PlayerPrefs.SetString("SaveGameData", JsonConvert.SerializeObject(SavegameData));
		}
	}

	private void InitSettingData()
	{
		if (PlayerPrefs.HasKey("SettingData"))
		{
			var settingString = PlayerPrefs.GetString("SettingData");
			Debug.Log(settingString);
			SettingData = JsonConvert.DeserializeObject<SettingData>(settingString);
		}
		else
		{
			SettingData = new SettingData();
		}

		// The hook is attached after deserialization because OnValueChanged is not stored in JSON,
		// so setters run while loading trigger no saves.
		SettingData.OnValueChanged = SaveSetting;
		SaveSetting();
	}

	public void SaveSetting()
	{
		if (SettingData != null)
		{
			PlayerPrefs.SetString("SettingData", JsonConvert.SerializeObject(SettingData));

			// Count is re-read on each pass, so a callback added during this loop also runs in the
			// same pass.
			for (var i = 0; i < OnSettingChangeCallback.Count; i++)
			{
				OnSettingChangeCallback[i].Invoke();
			}
		}
	}
}
