/*
 * Offers a timed UFO gift that is claimed through a rewarded ad. Each Show method reads the gift
 * by ID, writes its text and stores the matching BoosterManager call in Reward. Claim hides the
 * panel and passes Reward to the ad controller's ShowRewardAds.
 */
using UnityEngine.UI;

/// <summary>
/// A UFO gift claimed by watching a rewarded ad.
/// </summary>
public class PopupUFOTypeBuy : BaseController
{
    public Text ContentText;
    public Button ClaimButton;
    public Button CloseButton;
    private System.Action Reward;

    public override void Start()
    {
        ClaimButton.onClick.AddListener(() =>
        {
            gameObject.SetActive(false);
            MainController.AdController.ShowRewardAds(Reward);
        });
        CloseButton.onClick.AddListener(() => gameObject.SetActive(false));
    }

    public void ShowGiftSpeed(int id)
    {
        UFOGiftEntity gift = DataManager.Instance.UFOGiftDictionary[id];
        // TimeEff counts seconds, the same count UFOSpeed adds to Time.time.
        ContentText.text = "SPEED X" + gift.Value + " FOR " + TimeHelper.TimeCooldown(gift.TimeEff);
        Reward = () => MainController.BoosterManager.UFOSpeed(gift.Value, gift.TimeEff);
        gameObject.SetActive(true);
    }

    public void ShowGiftCooldownReducer(int id)
    {
        UFOGiftEntity gift = DataManager.Instance.UFOGiftDictionary[id];
        ContentText.text = "COOLDOWN X" + gift.Value + " FOR " + TimeHelper.TimeCooldown(gift.TimeEff);
        // Same pattern as the speed gift, with the cooldown reducer instead.
        Reward = () => MainController.BoosterManager.CooldownReducer(gift.Value, gift.TimeEff);
        gameObject.SetActive(true);
    }
}
