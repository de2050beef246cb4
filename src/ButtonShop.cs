/*
 * Displays one store product and starts its purchase. SetInfo binds a ShopEntity and sets the
 * labels, the no-ads and membership badges and a cover for owned items. A click opens the
 * membership popup for membership items or passes ProductID to the purchase controller otherwise.
 * Items the save already marks as owned (no-ads bought, elite active) ignore clicks.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ButtonShop : BaseController
{
    [HideInInspector]
    public ShopEntity Item;

    public Text Titletext;
    public Text Valuetext;
    public Text Freetext;
    public Image IconNoAds;

    public Text PriceText;
    public Image MembershipImage;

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
            Debug.Log("Buy Shop " + Item.Name);
            // An already-owned no-ads item or an active membership stops here, before any purchase
            // or analytics event.
            if ((Item.IsNoads && DataManager.Instance.SavegameData.IsNoAds) || (Item.IsMembership && DataManager.Instance.SavegameData.IsElite)) return;

            if (Item.IsMembership)
            {
                MainController.PopupController.PopupMembership.Show();
            }
            else
            {
                MainController.PurchaseController.BuyProductID(Item.ProductID);
            }

            // Logged for every click that reaches a purchase or the membership popup, not only for
            // completed purchases.
            MainController.AnalyticController.LogEvent("Shop", "Product", Item.ProductID);
        });


    }

    public void SetInfo(ShopEntity valueEntity)
    {
        Item = valueEntity;
        // Resets the visible parts first so a reused card does not keep the previous item's state.
        DisableObject.SetActive(false);
        Valuetext.gameObject.SetActive(true);
        Freetext.gameObject.SetActive(true);
        MembershipImage.gameObject.SetActive(Item.IsMembership);
        IconNoAds.gameObject.SetActive(Item.IsNoads);


        if (Item.IsNoads)
        {
            // No-ads items have no amount, so the value and free labels are hidden.
            Valuetext.gameObject.SetActive(false);
            Freetext.gameObject.SetActive(false);

            if (DataManager.Instance.SavegameData.IsNoAds)
            {
                DisableObject.SetActive(true);
            }
        }
        if (Item.IsMembership)
        {
            if (DataManager.Instance.SavegameData.IsElite)
            {
                DisableObject.SetActive(true);
            }
        }

        // A missing name is replaced in the entity itself, so later reads of Item.Name see
        // "DIAMONDS" too.
        if (string.IsNullOrEmpty(Item.Name))
            Item.Name = "DIAMONDS";

        Titletext.text = Item.Name.ToUpper();
        Valuetext.text = Item.Value + "";
        Freetext.text = "(" + (Item.ValueFree) + " FREE)";

        // Falls back to a dollar sign plus the raw Price when no localized price string is set.
        if (string.IsNullOrEmpty(Item.LocalizedPriceString))
        {
            PriceText.text = "$" + Item.Price;
        }
        else
        {
            PriceText.text = Item.LocalizedPriceString;
        }

    }

    /// <summary>
    /// Reapplies only the price rule from SetInfo; it reads Item, so SetInfo must have run first.
    /// </summary>
    public void UpdateLocalize()
    {
        if (string.IsNullOrEmpty(Item.LocalizedPriceString))
        {
            PriceText.text = "$" + Item.Price;
        }
        else
        {
            PriceText.text = Item.LocalizedPriceString;
        }
    }
}
