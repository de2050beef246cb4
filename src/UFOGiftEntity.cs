/*
 * UFO gift asset from Data/UFOGift, keyed by ID, giving a booster type, amount, effect time and
 * price.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "UFOGift", menuName = "Custom/UFOGift", order = 1)]
public class UFOGiftEntity : ScriptableObject
{
    public int ID;
    public EBoosterType Type;
    public int Value;
    public int TimeEff;
    public float Price;
}
