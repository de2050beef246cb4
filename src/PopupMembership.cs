/*
 * Membership offer popup. Buy hides the panel, takes the first shop item flagged as membership,
 * and passes its product ID to PurchaseController, which does the purchase and the granting. Close
 * only hides the panel.
 */
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// The membership offer; buying goes through the store.
/// </summary>
public class PopupMembership : BaseController
{
    public Button BuyButton;
    public Button CloseButton;

    public override void Start()
    {
        BuyButton.onClick.AddListener(() =>
        {
            gameObject.SetActive(false);
            ShopEntity membership = DataManager.Instance.ShopDictionary.Values.First(item => item.IsMembership);
            MainController.PurchaseController.BuyProductID(membership.ProductID);
        });
        CloseButton.onClick.AddListener(() => gameObject.SetActive(false));
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }
}
