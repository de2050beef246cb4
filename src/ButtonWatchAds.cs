/*
 * Reward-ad button for the money x2 boost that cycles through three states. A completed ad calls
 * SetInfo, which starts MoneyX2 and counts down its TimeEffectMoneyX2 seconds. When that count
 * reaches zero, DisableButton covers the button for TimeDisablebutton seconds. When that count
 * also ends, SetReady brings back the star effect and the pulsing scale. TickTok drives both
 * countdowns and uses IsDisable to tell them apart.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ButtonWatchAds : BaseController
{
    public GameObject CooldownObject;
    public Text ValueBoosterText;
    public Text CooldownTimeText;
    public GameObject DisableObject;

    private Button m_Button;
    private int CurrentCooldown;
    private bool IsDisable;
    Coroutine CoroutineStarEff;
    bool IsAvaiable = true;
    /// <summary>
    /// Length in seconds of the lockout that follows each boost.
    /// </summary>
    private int TimeDisablebutton = 60;


    void Awake()
    {
        m_Button = GetComponent<Button>();
    }

    // Use this for initialization
    void Start()
    {
        m_Button.onClick.AddListener(() =>
        {
            // Clicks are ignored only during the lockout; during the boost countdown a new ad
            // restarts the boost through SetInfo.
            if (IsDisable) return;
            MainController.AnalyticController.LogEvent("watch_ads_money_x2_click");
            MainController.AdController.ShowRewardAds(() =>
            {
                CooldownObject.SetActive(true);
                SetInfo();

                MainController.AnalyticController.LogEvent("watch_ads_money_x2");


            }, null);
        });

        CooldownObject.SetActive(false);
        IsAvaiable = true;
        CoroutineStarEff = StartCoroutine(_AvailablEffect());

        // Shown in whole minutes by integer division, e.g. a 90-second boost reads "1min BOOST!".
        ValueBoosterText.text = MainController.BoosterManager.TimeEffectMoneyX2 / 60 + "min BOOST!";


        // Loops forever until DOKill on this transform stops it.
        transform.DOPunchScale(new Vector3(0.05f, 0.05f, 1f), 1f).SetLoops(-1);
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void SetInfo()
    {
        IsAvaiable = false;
        // Cancelling first lets a restart replace the running countdown instead of adding a second
        // one.
        CancelInvoke("TickTok");
        CooldownObject.SetActive(true);
        MainController.BoosterManager.MoneyX2();


        CurrentCooldown = MainController.BoosterManager.TimeEffectMoneyX2;
        Debug.Log("------> Start: " + CurrentCooldown);
        InvokeRepeating("TickTok", 0, 1); //1s
        m_Button.transform.DOKill();
    }

    private void TickTok()
    {
        CooldownTimeText.text = TimeHelper.TimeCooldown(CurrentCooldown);
        // The zero reading is shown before the branch, and the same zero tick either starts the
        // lockout or ends it.
        if (CurrentCooldown <= 0)
        {
            if (IsDisable)
            {
                SetReady();

            }
            else
            {
                DisableButton();
            }
        }
        CurrentCooldown--;
    }

    public void SetReady()
    {
        CooldownObject.SetActive(false);
        m_Button.transform.DOKill();
        CancelInvoke("TickTok");
        // The coroutine starts while IsDisable is still true, but its check runs only after the
        // wait, and by then ActiveButton has cleared the flag.
        CoroutineStarEff = StartCoroutine(_AvailablEffect());
        ActiveButton();
    }
    public void DisableButton()
    {
        CooldownObject.SetActive(false);
        m_Button.transform.DOKill();
        CancelInvoke("TickTok");
        StopCoroutine(CoroutineStarEff);
        DisableObject.SetActive(true);
        IsDisable = true;
        // Reuses CurrentCooldown and TickTok for the lockout; IsDisable, set just above, routes
        // the next zero tick to SetReady.
        CurrentCooldown = TimeDisablebutton;
        InvokeRepeating("TickTok", 0, 1); //1s
    }

    public void ActiveButton()
    {
        DisableObject.SetActive(false);
        IsDisable = false;
        IsAvaiable = true;
        m_Button.transform.DOPunchScale(new Vector3(0.05f, 0.05f, 1f), 1f).SetLoops(-1);
    }
    IEnumerator _AvailablEffect()
    {
        // Random.Range with int arguments excludes the upper bound, so each pass spawns exactly
        // one star.
        for (int i = 0; i < Random.Range(1, 2); i++)
        {
            StarInWinEff eff = BaseController.InstantiatePrefab("Prefabs/Effect/StarInWinEff").GetComponent<StarInWinEff>();
            eff.transform.SetParent(m_Button.transform, false);
            eff.StartNormalEff(m_Button.GetComponent<RectTransform>());
        }
        // The float overload waits between 1 and 1.5 seconds, after which a fresh copy starts, so
        // the chain ends only when IsDisable is true at this check.
        yield return new WaitForSeconds(Random.Range(1, 1.5f));
        if (!IsDisable)
            StartCoroutine(_AvailablEffect());
    }
}
