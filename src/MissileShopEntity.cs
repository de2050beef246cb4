/*
 * Missile shop entry asset, loaded from Data/Missile and keyed by ID, linking a price to a rocket
 * ID.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "MissileShop", menuName = "Custom/MissileShop", order = 1)]
public class MissileShopEntity : ScriptableObject
{
    public int ID;
    public int RocketID;
    public int Price;
    public bool IsUnlocked;

}
