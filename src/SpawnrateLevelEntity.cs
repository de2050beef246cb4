/*
 * Spawn-rate upgrade table from Data/SpawnrateLevel, with a Cost and a Value for each LevelId.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SpawnrateLevelEntity : ScriptableObject
{
	public List<Param> Params;

	public SpawnrateLevelEntity()
	{
		Params = new List<Param>();
	}

	[Serializable]
	public class Param
	{
		public string Name;
		public int LevelId;
		public long Cost;
		public float Value;
	}
}
