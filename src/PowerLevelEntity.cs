/*
 * Power upgrade table from Data/PowerLevel; its Value is the numerator inside ExplosiveElement's
 * blast-radius square root.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PowerLevelEntity : ScriptableObject
{
	public List<Param> Params;

	public PowerLevelEntity()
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
