/*
 * Confirms a booster bought with diamonds, then opens the panel; the close button hides it.
 */
using UnityEngine.UI;

/// <summary>
/// Shows the booster just bought with diamonds.
/// </summary>
public class PopupWhite : BaseController
{
    public Text TitleText;
    public Text ContentText;
    public Button CloseButton;

    public override void Start()
    {
        CloseButton.onClick.AddListener(() => gameObject.SetActive(false));
    }

    public void Show(BoosterEntity booster)
    {
        // TIMEWARP shows its TimeEffect as hours of earnings.
        if (booster.Type == EBoosterType.TIMEWARP)
        {
            TitleText.text = "TIME WARP";
            ContentText.text = booster.TimeEffect + " HOURS OF EARNINGS";
        }
        else
        {
            // Every other type, SPEED included, gets the cooldown reducer text with its multiplier
            // and duration.
            TitleText.text = "COOLDOWN REDUCER";
            ContentText.text = "X" + booster.Multiply + " FOR " + TimeHelper.TimeCooldown(booster.TimeEffect);
        }
        gameObject.SetActive(true);
    }
}
