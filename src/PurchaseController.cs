/*
 * Connects the shop to the store. Start replaces each shop card's price with the store's localized
 * price. BuyProductID finds the item by product ID and asks the store to purchase it. On success
 * it grants the no-ads flag, or the membership flag with every elite weapon unlocked, or diamonds
 * plus any free bonus. It then saves, logs the rounded price, refreshes every shop card and
 * reports the result.
 */
using System.Linq;
using Billing;

/// <summary>
/// Buys the shop's products through the store and grants what was paid for.
/// </summary>
public class PurchaseController : BaseController
{
    public override void Start()
    {
        // The store's localized prices replace the dollar fallback on the shop cards.
        foreach (ButtonShop card in MainController.GameUIController.ButtonShops)
        {
            card.Item.LocalizedPriceString = Store.GetLocalizedPrice(card.Item.ProductID);
            card.UpdateLocalize();
        }
    }

    public void BuyProductID(string productId)
    {
        // First throws for a product ID not found in ShopDictionary, before the store is asked.
        ShopEntity item = DataManager.Instance.ShopDictionary.Values.First(s => s.ProductID == productId);
        if (!Store.Purchase(productId))
        {
            MainController.PopupController.PopupAlert.Show("Purchase " + item.Name + " failed!");
            return;
        }

        SavegameData save = DataManager.Instance.SavegameData;
        if (item.IsNoads)
        {
            save.IsNoAds = true;
        }
        else if (item.IsMembership)
        {
            save.IsElite = true;
            foreach (WeaponEntity weapon in DataManager.Instance.WeaponDictionary.Values.Where(w => w.IsElite))
            {
                MainController.GameUIController.DicButtonWeapons[weapon.ID].UnlockAndReady();
            }
        }
        else
        {
            // A pack of 100 with 20 free adds 120 diamonds.
            save.Diamond += item.Value + item.ValueFree;
        }
        DataManager.Instance.Savegame();

        // The log gets the price rounded to a whole number: 4.99 is sent as 5.
        MainController.AnalyticController.LogEventPurchase(productId, (int)System.Math.Round(item.Price));
        foreach (ButtonShop card in MainController.GameUIController.ButtonShops)
        {
            card.SetInfo(card.Item);
        }
        MainController.PopupController.PopupAlert.Show("Purchase " + item.Name + " Success!");
    }
}
