/*
 * Player progress that DataManager stores as JSON in PlayerPrefs. Level fields start at 1 so the
 * clamped table lookups begin at their first row.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SavegameData
{
	public long Money;
	public long Diamond;
	public DateTime TimeOffline;
	public int GalaxyClearLevel;
	public int LastWeaponUnlockID;
	public int PrestigeUnlock;
	public bool IsNoAds;
	public bool IsElite;
	public float CooldownReducerTimeEffect;
	public DateTime CooldownReducerStart;
	public float CooldownReducerMutiply;
	public int CurrentLevel = 1;
	public int GalaxyLevel = 1;
	public int LevelPower = 1;
	public int LevelSpawnrate = 1;
	public int LevelGravity = 1;
	public int LevelAccuracy = 1;
	public int LevelEarnings = 1;
	public List<int> WeaponShopUnlock = new List<int>();
	public Dictionary<int, int> WeaponCooldown = new Dictionary<int, int>();

	/// <summary>
	/// Returns the levels to 1 and clears galaxy clear and last weapon unlock, but keeps money,
	/// diamonds, purchases, prestige, shop unlocks and cooldowns.
	/// </summary>
	public void Reset()
	{
		CurrentLevel = 1;
		GalaxyLevel = 1;
		LevelPower = 1;
		LevelSpawnrate = 1;
		LevelGravity = 1;
		LevelAccuracy = 1;
		LevelEarnings = 1;
		GalaxyClearLevel = 0;
		LastWeaponUnlockID = 0;
	}
}
