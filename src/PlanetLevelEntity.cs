/*
 * Planet level table from Data/PlanetLevel; DataManager keys rows by LevelId and picks the current
 * row using the save's CurrentLevel. Its Value divides power in ExplosiveElement's blast radius.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PlanetLevelEntity : ScriptableObject
{
	public List<Param> Params;

	public PlanetLevelEntity()
	{
		Params = new List<Param>();
	}

	[Serializable]
	public class Param
	{
		public string Name;
		public int LevelId;
		public bool IsBoss;
		public long CashGain;
		public long BossCashGain;
		public float PlanetScale;
		public float Value;
		public float ValueExtraFirst;
		public float ValueExtraSecond;
		public List<float> ValueExtraThird;

		public PlanetType PlanetType;
	}
}
