/*
 * In-game weapon button. SetInfo decides from the WeaponEntity and the save whether the weapon is
 * locked. A click drops its prefab through GameController after a one-second delay and starts a
 * cooldown, which TickTock counts down once per second. Each tick writes the remaining seconds
 * into SavegameData.WeaponCooldown under WeaponID, and SetReady reads that value back, so a
 * cooldown still pending when the button is set up again resumes instead of resetting. UnLock
 * copies TimeCoolDown from the bound entity, so SetInfo must come first.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ButtonWeapon : BaseController
{
    public Text TitleText;
    public Image IconWeapon;
    public GameObject LockObject;
    public GameObject UnLockObject;
    public Slider m_CoolDownSlider;
    public Image m_ImageFill;

    private GameObject WeaponPrefab;
    private int WeaponID = 1;
    /// <summary>
    /// Base cooldown in seconds, replaced by the entity's value in UnLock.
    /// </summary>
    private int TimeCoolDown = 5;
    private bool IsLock = true;
    private bool IsReady = true;
    private int CurrentCoolDown;
    private Button m_Button;
    private bool UnLockAll;
    private WeaponEntity m_WeaponEntity;


    void Awake()
    {
        m_Button = GetComponent<Button>();
        m_CoolDownSlider.interactable = false;
    }

    // Use this for initialization
    void Start()
    {
        m_Button.onClick.AddListener(() =>
        {
            // Locked weapons also have IsReady false, so this one check blocks both cases.
            if (!IsReady) return;
            MainController.AudioController.PlayOneShot("Audio/WeaponRelease");
            // The drop happens a second later, but the cooldown starts at once, so a second click
            // in that gap is ignored.
            StartCoroutine(DelayLaunch());
            SetCoolDownRestart();
            MainController.AnalyticController.LogEvent("Weapon Click","Name", m_WeaponEntity.Name );
        });
    }
    IEnumerator DelayLaunch()
    {
        yield return new WaitForSeconds(1f);
        MainController.GameController.DropBomb(WeaponPrefab, true);
    }
    // Update is called once per frame
    void Update()
    {
    }

    private void SetCoolDownRestart()
    {
        IsReady = false;
        // The cooldown is divided by the reducer and floored, e.g. TimeCoolDown 5 with reducer 2
        // gives 2 seconds; the fill tween uses the same length.
        CurrentCoolDown = (int)System.Math.Floor((double)(TimeCoolDown / MainController.GameController.CooldownReducer));
        m_CoolDownSlider.value = 0;
        m_ImageFill.fillAmount = 0;
        m_ImageFill.DOKill();
        m_ImageFill.DOFillAmount(1, (int)System.Math.Floor((double)(TimeCoolDown / MainController.GameController.CooldownReducer))).SetEase(Ease.Linear).SetAutoKill();
        m_Button.interactable = false;
        InvokeRepeating("TickTock", 0, 1); //1s
    }
    private void SetCoolDownProcessing(int remainTime)
    {
        IsReady = false;
        CurrentCoolDown = remainTime;
        // Resumes partway, measured against the unreduced TimeCoolDown: with 10 total and 4
        // seconds left the fill starts at 0.6 and reaches 1 in 4 seconds.
        m_CoolDownSlider.value = 1 - (float)remainTime / (float)TimeCoolDown;
        m_ImageFill.fillAmount = 1 - (float)remainTime / (float)TimeCoolDown;
        m_ImageFill.DOKill();
        m_ImageFill.DOFillAmount(1, remainTime).SetEase(Ease.Linear).SetAutoKill();
        m_Button.interactable = false;
        InvokeRepeating("TickTock", 0, 1); //1s
    }
    public void SetReady()
    {
        IsReady = true;
        CurrentCoolDown = 0;
        TitleText.text = "READY";
        m_ImageFill.fillAmount = 1;
        m_Button.interactable = true;
        CancelInvoke("TickTock");

        // A positive saved cooldown sends the button straight back into its countdown, so SetReady
        // leaves it ready only when nothing is pending; a missing entry is created as zero.
        if (DataManager.Instance.SavegameData.WeaponCooldown.ContainsKey(WeaponID))
        {
            if (DataManager.Instance.SavegameData.WeaponCooldown[WeaponID] > 0)
            {
                SetCoolDownProcessing(DataManager.Instance.SavegameData.WeaponCooldown[WeaponID]);
            }
            else
            {
                DataManager.Instance.SavegameData.WeaponCooldown[WeaponID] = 0;
            }
        }
        else
        {
            DataManager.Instance.SavegameData.WeaponCooldown.Add(WeaponID, 0);
        }
    }

    private void TickTock()
    {
        
        // Shows the value before testing it; e.g. a 2-second cooldown ticks 2, 1 and 0, and the
        // zero tick calls SetReady.
        TitleText.text = TimeHelper.TimeCooldown(CurrentCoolDown);
        if (MainController.GameController.CooldownReducer > 1)
        {
            TitleText.color = new Color(0.21568628f, 0.5686275f, 0f);
        }
        if (CurrentCoolDown <= 0)
        {
            SetReady();
            TitleText.color = new Color(0, 0, 0);
        }
        else
        {
            CurrentCoolDown--;
        }
        // Each tick stores the value it will show next; at 1 the decrement stores 0, so the zero
        // tick's SetReady finds nothing pending.
        DataManager.Instance.SavegameData.WeaponCooldown[WeaponID] = CurrentCoolDown;
    }

    public void SetInfo(WeaponEntity weapon)
    {
        m_WeaponEntity = weapon;
        WeaponID = weapon.ID;
        WeaponPrefab = weapon.WeaponPrefab;
        IsLock = true;
        IsReady = false;

        if (weapon.SpriteIcon != null)
        {
            IconWeapon.sprite = weapon.SpriteIcon;

        }

        // WeaponID 1 is always unlocked; other level-gated weapons unlock only once CurrentLevel
        // is above LevelUnlock, e.g. LevelUnlock 3 unlocks at level 4.
        if ((WeaponID == 1) || (weapon.LevelUnlock > 0 && DataManager.Instance.SavegameData.CurrentLevel > weapon.LevelUnlock))
        {
            IsLock = false;
        }
        else
        {
            TitleText.text = "PLANET " + weapon.LevelUnlock;
        }
        // The shop and elite rules run afterwards and can only unlock, never relock; their title
        // replaces the planet label.
        if (weapon.IsPurchase)
        {
            TitleText.text = "SHOP";
            if (DataManager.Instance.SavegameData.WeaponShopUnlock.Contains(weapon.ID))
            {
                IsLock = false;
            }

        }
        if (weapon.IsElite)
        {
            TitleText.text = "ELITE";
            if (DataManager.Instance.SavegameData.IsElite)
            {
                IsLock = false;
            }

        }
        UnLock(!IsLock);
        if (UnLockAll)
            UnLock(true);
    }

    public void UnLock(bool flag = true)
    {
        UnLockObject.SetActive(flag);
        LockObject.SetActive(!flag);
        IsLock = !flag;

        // Reads m_WeaponEntity, so it relies on SetInfo having bound an entity.
        TimeCoolDown = m_WeaponEntity.TimeCoolDown;

        if (flag)
        {
            SetReady();
        }

    }

    public void UnlockAndReady()
    {
        UnLock(true);
        SetReady();
    }
    /// <summary>
    /// Stops the countdown but leaves the saved cooldown in place.
    /// </summary>
    public void Lock()
    {
        IsLock = true;
        IsReady = false;
        UnLockObject.SetActive(false);
        LockObject.SetActive(true);
        CancelInvoke("TickTock");
    }
}
