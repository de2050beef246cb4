/*
 * Builds and refreshes the game screen. Awake creates one item per upgrade type and per weapon,
 * booster, missile and shop entry in DataManager. Each item is named after its kind and ID and
 * kept where the other controllers look it up: weapon buttons by weapon ID, the rest in lists.
 * Every frame, Update rewrites the money, diamond and level texts and calls SetDisable on each
 * booster and missile card.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The screen: the money, diamond and level texts, and the upgrade rows, weapon buttons and the
/// booster, missile and shop cards, built from the data.
/// </summary>
public class GameUIController : BaseController
{
    public Text MoneyText;
    public Text DiamondText;
    public Text LevelText;
    public Transform UpgradeContent;
    public Transform WeaponContent;
    public Transform BoosterContent;
    public Transform MissileContent;
    public Transform ShopContent;
    public InfoBoosterSpeed InfoBoosterSpeed;
    public InfoCooldownReducer InfoCooldownReducer;
    public ProgressLevel ProgressLevel;

    /// <summary>
    /// Holds one button per WeaponDictionary entry, keyed by the same ID that NextLevel and
    /// PurchaseController index with.
    /// </summary>
    public Dictionary<int, ButtonWeapon> DicButtonWeapons = new Dictionary<int, ButtonWeapon>();
    /// <summary>
    /// BoosterManager searches this list for the card of a booster type.
    /// </summary>
    public List<ButtonBooster> ButtonBoosters = new List<ButtonBooster>();
    public List<ButtonMissile> ButtonMissiles = new List<ButtonMissile>();
    /// <summary>
    /// PurchaseController walks these cards to set localized prices and refresh them after a
    /// purchase.
    /// </summary>
    public List<ButtonShop> ButtonShops = new List<ButtonShop>();

    /// <summary>
    /// Filled in Awake, so the lists exist before the Start methods that read them.
    /// </summary>
    public override void Awake()
    {
        DataManager data = DataManager.Instance;
        foreach (ETypeIncremental type in System.Enum.GetValues(typeof(ETypeIncremental)))
        {
            // Named by the enum text, such as "POWER"; the row learns its upgrade through Type.
            CreateItem<ButtonUpgrade>("Prefabs/UI/ButtonUpgrade", UpgradeContent, type.ToString()).Type = type;
        }
        foreach (WeaponEntity weapon in data.WeaponDictionary.Values)
        {
            // Named by kind plus ID, such as "Weapon3".
            ButtonWeapon button = CreateItem<ButtonWeapon>("Prefabs/UI/ButtonWeapon", WeaponContent, "Weapon" + weapon.ID);
            button.SetInfo(weapon);
            DicButtonWeapons[weapon.ID] = button;
        }
        foreach (BoosterEntity booster in data.BoosterDictionary.Values)
        {
            ButtonBooster card = CreateItem<ButtonBooster>("Prefabs/UI/ButtonBooster", BoosterContent, "Booster" + booster.ID);
            card.SetInfo(booster);
            ButtonBoosters.Add(card);
        }
        foreach (MissileShopEntity missile in data.MissileShopDictionary.Values)
        {
            ButtonMissile card = CreateItem<ButtonMissile>("Prefabs/UI/ButtonMissile", MissileContent, "Missile" + missile.ID);
            card.SetInfo(missile);
            ButtonMissiles.Add(card);
        }
        foreach (ShopEntity item in data.ShopDictionary.Values)
        {
            ButtonShop card = CreateItem<ButtonShop>("Prefabs/UI/ButtonShop", ShopContent, "Shop" + item.ID);
            card.SetInfo(item);
            ButtonShops.Add(card);
        }
    }

    void Update()
    {
        SavegameData save = DataManager.Instance.SavegameData;
        MoneyText.text = "$" + save.Money;
        DiamondText.text = save.Diamond + "";
        LevelText.text = "PLANET " + save.CurrentLevel;

        foreach (ButtonBooster card in ButtonBoosters)
        {
            // Runs on every card each frame, so no event is needed to refresh them.
            card.SetDisable();
        }
        foreach (ButtonMissile card in ButtonMissiles)
        {
            card.SetDisable();
        }
    }

    private T CreateItem<T>(string path, Transform parent, string itemName) where T : Component
    {
        GameObject item = InstantiatePrefab(path);
        item.name = itemName;
        // Passing false keeps the prefab's local layout under the new parent, not its world
        // placement.
        item.transform.SetParent(parent, false);
        // GetComponent returns null when the prefab has no component of type T.
        return item.GetComponent<T>();
    }
}
