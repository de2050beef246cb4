/*
 * A special weapon that, once initialized, drops a bomb picked at random from the weapon
 * dictionary, rerolling whenever the pick is id 15.
 */
using UnityEngine;

public class RandomBomb : WeaponSpecial
{
    protected override void Init()
    {
        DropRandomBomb();
    }

    /// <summary>
    /// Random a bomb
    /// </summary>
    public void DropRandomBomb()
    {
        // Ignore all miss content
        bool SelectMiss = false;
        // The int overload excludes the maximum, so ids run from 1 to Count - 1; this first pick
        // is always replaced inside the loop.
        int BombId = Random.RandomRange(1, DataManager.Instance.WeaponDictionary.Count);
        while (!SelectMiss)
        {
            BombId = Random.RandomRange(1, DataManager.Instance.WeaponDictionary.Count);
            if (BombId != 15) // 15 - miss
            {
                SelectMiss = true;
            }
        }
        MainController.GameController.DropBomb(DataManager.Instance.WeaponDictionary[BombId].WeaponPrefab, true);
    }
}
