/*
 * Drives one booster card in the shop. SetInfo binds a BoosterEntity and fills the labels. A click
 * either plays a reward ad (speed boosters) or spends diamonds (cooldown reducer and time warp)
 * through the shared MainController managers. SetDisable covers paid cards the player cannot
 * afford, and SetCooldown and SetReady switch the card between a ticking countdown and its ad or
 * buy button. SetInfo has to run before any click, SetDisable or SetReady, since all of them read
 * Booster.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ButtonBooster : BaseController
{
    [HideInInspector]
    public BoosterEntity Booster;

    public Text TitleText;

    public Text ContentText;
    public Text ContentSubText;
    public Image ContentImage;
    public Text PriceText;
    public GameObject BtnAd;
    public GameObject BtnBuy;
    public GameObject DisableObject;

    public Text CooldownText;
    /// <summary>
    /// Seconds left on the countdown; TickTok shows it and then decrements it once per second.
    /// </summary>
    private int CurrentCooldown;

    private Button m_Button;
    private bool IsDisable;

    public override void Awake()
    {
        m_Button = GetComponent<Button>();
    }

    // Use this for initialization
    void Start()
    {
        m_Button.onClick.AddListener(() =>
        {
            // This event name is logged on every click, whatever the booster's type or payment.
            MainController.AnalyticController.LogEvent("booster_speed_click");
            // Ad boosters only act when the type is SPEED; an ad booster of any other type does
            // nothing past the analytics event.
            if (Booster.IsWatchAds)
            {
                if (Booster.Type == EBoosterType.SPEED)
                {
                    Debug.Log("Click Button Booster Speed");
                    MainController.AdController.ShowRewardAds(() =>
                    {
                        Debug.Log("Callback Reward Ads Success");

                        // Runs only inside the ad's success callback, so a skipped ad (the second
                        // callback) grants nothing.
                        if (MainController.BoosterManager.BoosterSpeed(Booster.Multiply, Booster.TimeEffect))
                        {
                            Debug.Log("Booster Speed Success!");
                        }
                        // The event name joins the lowercased type and the effect time, e.g. SPEED
                        // with TimeEffect 300 logs "booster_speed300".
                        MainController.AnalyticController.LogEvent("booster_" + Booster.Type.ToString().ToLower() + Booster.TimeEffect + "");
                    }, () =>
                    {
                        Debug.Log("Ad Booster skip");
                    });
                }
            }
            else
            {
                BuyBooster();
            }


        });
    }
    void BuyBooster()
    {
        // Too few diamonds ends here with no effect, message or analytics event.
        if (DataManager.Instance.SavegameData.Diamond < Booster.Price)
        {
            return;
        }
        if (Booster.Type == EBoosterType.COOLDOWNREDUCER)
        {
            // Diamonds are charged only if the booster manager reports that the reducer was
            // applied.
            if (MainController.BoosterManager.CooldownReducer(Booster.Multiply, Booster.TimeEffect))
            {
                MainController.GameController.BuyDiamond(Booster.Price);
                MainController.PopupController.PopupWhite.Show(Booster);
            }
        }
        if (Booster.Type == EBoosterType.TIMEWARP)
        {
            // Time warp is charged and announced before the effect is applied, with no success
            // check.
            MainController.GameController.BuyDiamond(Booster.Price);
            MainController.PopupController.PopupWhite.Show(Booster);
            MainController.BoosterManager.TimeWarpBooster(Booster.TimeEffect);
        }
        MainController.AnalyticController.LogEvent("booster_" + Booster.Type.ToString().ToLower() + Booster.TimeEffect + "");
    }
    public void SetDisable()
    {
        // Ad boosters are never covered; paid ones are covered whenever the diamond balance is
        // below the price.
        if (Booster.IsWatchAds)
        {
            DisableObject.SetActive(false);

        }
        else
        {
            DisableObject.SetActive(DataManager.Instance.SavegameData.Diamond < Booster.Price);
        }

    }

    public void SetCooldown(int timeEffect)
    {
        Debug.Log("Set Cooldown: " + timeEffect);
        // Cancelling first keeps a repeated call from running two countdowns at once.
        CancelInvoke("TickTok");
        // The cooldown label's parent is the panel that stands in for both the ad and buy buttons
        // while counting.
        CooldownText.transform.parent.gameObject.SetActive(true);
        BtnAd.SetActive(false);
        BtnBuy.SetActive(false);

        CurrentCooldown = timeEffect;
        // The first tick fires immediately, then one every second.
        InvokeRepeating("TickTok", 0, 1);
    }

    public void SetReady()
    {
        CooldownText.transform.parent.gameObject.SetActive(false);
        BtnAd.SetActive(Booster.IsWatchAds);
        BtnBuy.SetActive(!Booster.IsWatchAds);
        CancelInvoke("TickTok");
    }
    /// <summary>
    /// Shows the value before checking it, so the label reaches zero; e.g. SetCooldown(2) shows 2,
    /// 1 and 0, and the third tick calls SetReady, which cancels further ticks.
    /// </summary>
    private void TickTok()
    {
        CooldownText.text = TimeHelper.TimeCooldown(CurrentCooldown);
        if (CurrentCooldown <= 0)
        {
            SetReady();
        }
        CurrentCooldown--;
    }
    public void SetInfo(BoosterEntity valueEntity)
    {
        Booster = valueEntity;
        BtnAd.SetActive(Booster.IsWatchAds);
        BtnBuy.SetActive(!Booster.IsWatchAds);
        PriceText.text = Booster.Price + "";
        if (Booster.Type == EBoosterType.SPEED)
        {
            TitleText.text = "SPEED BOOSTER";
            // TimeEffect is in seconds and integer division truncates, so 90 shows "1 MIN".
            ContentText.text = (Booster.TimeEffect / 60) + " MIN";
            ContentSubText.text = "X" + Booster.Multiply;
            ContentSubText.gameObject.SetActive(true);
        }
        if (Booster.Type == EBoosterType.TIMEWARP)
        {
            TitleText.text = "TIME WARP";
            // Time warp shows TimeEffect unconverted, as a count of hours.
            ContentText.text = "" + Booster.TimeEffect + " HOURS INSTANLY";
            ContentSubText.gameObject.SetActive(false);
        }
        if (Booster.Type == EBoosterType.COOLDOWNREDUCER)
        {
            TitleText.text = "COOLDOWN REDUCER";
            ContentText.text = (Booster.TimeEffect / 60) + " MIN";
            // From one hour up the label switches to whole hours, e.g. 7200 shows "2 HOURS" while
            // 3540 shows "59 MIN".
            if (Booster.TimeEffect >= 60 * 60)
            {
                ContentText.text = (Booster.TimeEffect / (60 * 60)) + " HOURS";
            }
            ContentSubText.text = "X" + Booster.Multiply;
            ContentSubText.gameObject.SetActive(true);
        }
        // Refreshes the affordability cover against the new price.
        SetDisable();
    }
}
