/*
 * Shows one purchasable missile in the shop and unlocks it for diamonds. SetInfo binds a
 * MissileShopEntity, resolves its WeaponEntity by RocketID and syncs IsUnlocked from the save's
 * WeaponShopUnlock list. A click on a locked item then runs BuyWeapon, which spends diamonds,
 * records the unlock in the save and unlocks the in-game weapon button that
 * GameUIController.DicButtonWeapons keys by the same RocketID.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ButtonMissile : BaseController
{
    [HideInInspector]
    public MissileShopEntity MissileItem;
    [HideInInspector]
    public WeaponEntity MissileInfo;

    public Text Titletext;
    public Image Icon;
    public Text PriceText;
    public GameObject UnlockedObject;
    public GameObject DisableObject;

    private Button m_Button;
    void Awake()
    {
        m_Button = GetComponent<Button>();
    }

    // Use this for initialization
    void Start()
    {
        m_Button.onClick.AddListener(() =>
        {

            // Owned missiles ignore clicks; the flag was set by SetInfo or by a purchase.
            if (MissileItem.IsUnlocked) return;

            Debug.Log("Buy Missile " + MissileInfo.Name);

            BuyWeapon();
        });
    }
    public void SetInfo(MissileShopEntity valueEntity)
    {
        MissileItem = valueEntity;
        MissileInfo = DataManager.Instance.WeaponDictionary[MissileItem.RocketID];

        Titletext.text = MissileInfo.Name.ToUpper();
        Icon.sprite = MissileInfo.SpriteIconWhite;
        PriceText.text = MissileItem.Price + "";

        // The save list decides ownership; the entity flag is overwritten from it on every
        // SetInfo.
        if (DataManager.Instance.SavegameData.WeaponShopUnlock.Contains(MissileItem.RocketID))
        {
            UnlockedObject.SetActive(true);
            MissileItem.IsUnlocked = true;
        }
        else
        {
            UnlockedObject.SetActive(false);
            MissileItem.IsUnlocked = false;
        }
        SetDisable();
    }
    public void SetDisable()
    {
        if (MissileItem.IsUnlocked)
        {
            DisableObject.SetActive(false);
        }
        else
        {
            // Unowned missiles are covered while the balance is below the price.
            DisableObject.SetActive(DataManager.Instance.SavegameData.Diamond < MissileItem.Price);
        }
    }


    void BuyWeapon()
    {
        // Returning early keeps BuyDiamond from being called when the player cannot afford the
        // missile.
        if (DataManager.Instance.SavegameData.Diamond < MissileItem.Price)
        {
            return;
        }

        // The unlock steps run only if the diamond purchase reports success.
        if (MainController.GameController.BuyDiamond(MissileItem.Price))
        {

            MainController.PopupController.PopupAlert.Show("Unlock " + MissileInfo.Name + " Success!");
            DataManager.Instance.SavegameData.WeaponShopUnlock.Add(MissileItem.RocketID);
            MissileItem.IsUnlocked = true;
            UnlockedObject.SetActive(true);

            // The same RocketID keys the in-game weapon buttons, so the matching one is unlocked
            // and made ready at once.
            MainController.GameUIController.DicButtonWeapons[MissileItem.RocketID].UnlockAndReady();

            MainController.AnalyticController.LogEvent("buy_missile_" + MissileInfo.Name.ToLower());
        }


    }

}
