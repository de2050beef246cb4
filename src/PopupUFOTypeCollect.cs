/*
 * Shows a UFO gift that is collected at once. ShowGiftDiamond and ShowGiftMoney read the gift by
 * ID, fill in the text and store in Collect what the gift adds. The Collect button hides the
 * panel, runs Collect and saves.
 */
using UnityEngine.UI;

/// <summary>
/// A UFO gift collected at once: diamonds, or hours of earnings.
/// </summary>
public class PopupUFOTypeCollect : BaseController
{
    public Text ContentText;
    public Button CollectButton;
    public Button CloseButton;
    private System.Action Collect;

    public override void Start()
    {
        CollectButton.onClick.AddListener(() =>
        {
            gameObject.SetActive(false);
            Collect();
            DataManager.Instance.Savegame();
        });
        CloseButton.onClick.AddListener(() => gameObject.SetActive(false));
    }

    public void ShowGiftDiamond(int id)
    {
        UFOGiftEntity gift = DataManager.Instance.UFOGiftDictionary[id];
        ContentText.text = "+" + gift.Value + " DIAMONDS";
        Collect = () => DataManager.Instance.SavegameData.Diamond += gift.Value;
        gameObject.SetActive(true);
    }

    public void ShowGiftMoney(int id)
    {
        UFOGiftEntity gift = DataManager.Instance.UFOGiftDictionary[id];
        // The sum is fixed when the popup opens: Earning 50 with TimeEff 3 shows and pays 150,
        // even if Earning changes before collecting.
        long money = DataManager.Instance.CurrentEarningParam.Earning * gift.TimeEff;
        ContentText.text = "+$" + money;
        Collect = () => DataManager.Instance.SavegameData.Money += money;
        gameObject.SetActive(true);
    }
}
