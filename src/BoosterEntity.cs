/*
 * Booster definition asset; DataManager loads every one under Data/Booster and keys it by ID.
 */
using System;
using UnityEngine;

[CreateAssetMenu(fileName = "BoosterData", menuName = "Custom/Booster", order = 1)]
public class BoosterEntity : ScriptableObject
{
    public int ID;
    public EBoosterType Type;
    public int TimeEffect;
    public int Price;
    public int Multiply;
    public bool IsWatchAds;
}
