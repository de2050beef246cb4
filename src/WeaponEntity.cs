/*
 * Weapon definition asset loaded from Data/Weapons and keyed by ID; AllBomb drops the prefab of
 * each one whose ID is below 10.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "WeaponData", menuName = "Custom/Weapon", order = 1)]
public class WeaponEntity : ScriptableObject
{
    public int ID;
    public string Name;
    public string Title;
    public Sprite SpriteIcon;
    public Sprite SpriteIconWhite;
    public GameObject WeaponPrefab;
    public int TimeCoolDown = 5;
    public bool IsPurchase;
    public bool IsElite;
    public int LevelUnlock;
    public bool State;
}
