/*
 * Offline-earning upgrade table from Data/OfflineEarningLevel, with a Cost and an Earning for each
 * LevelId.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EarningLevelEntity : ScriptableObject
{
	public List<Param> Params;

	public EarningLevelEntity()
	{
		Params = new List<Param>();
	}

	[Serializable]
	public class Param
	{
		public string Name;
		public int LevelId;
		public long Cost;
		public long Earning;
	}
}
