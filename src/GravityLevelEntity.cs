/*
 * Gravity upgrade table from Data/GravityLevel; each row carries a Cost plus Value and ValueSpeed,
 * looked up by LevelId.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GravityLevelEntity : ScriptableObject
{
	public List<Param> Params;

	public GravityLevelEntity()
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
		public float ValueSpeed;
	}
}
