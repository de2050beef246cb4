/*
 * Special weapon that, when initialised, drops one bomb prefab for every loaded weapon with an ID
 * below 10, in ascending key order.
 */
using System.Linq;

public class AllBomb : WeaponSpecial
{
    protected override void Init()
    {
        DropAllBombs();
    }

    public void DropAllBombs()
    {
        var dict = DataManager.Instance.WeaponDictionary
            .OrderBy(key => key.Key);
        foreach (var weapon in dict.Where(weapon => weapon.Value.ID < 10))
        {
            BaseController.MainController.GameController.DropBomb(weapon.Value.WeaponPrefab, true);
        }
    }
}
