/*
 * Shop product asset loaded from Data/Shop and keyed by ID; holds a product identifier, amounts, a
 * price, and no-ads and membership flags.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ShopItem", menuName = "Custom/Shop", order = 1)]
public class ShopEntity : ScriptableObject
{
    public int ID;
    public string ProductID;
    public string Name;
    public int Value;
    public int ValueFree;
    public float Price;
    public bool IsNoads;
    public bool IsMembership;
    public string LocalizedPriceString;
}
