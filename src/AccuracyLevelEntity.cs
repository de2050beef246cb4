/*
 * Asset holding the accuracy upgrade table; DataManager loads it from Data/AccuracyLevel and keys
 * each row by LevelId.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AccuracyLevelEntity : ScriptableObject
{
	public List<Param> Params;

	public AccuracyLevelEntity()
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
