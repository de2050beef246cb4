/*
 * Drives one upgrade button for the incremental stat chosen by Type. Prices, levels and caps come
 * from MainController.IncrementalManager. A click asks the manager to add a level, and so does
 * every frame in auto-play mode for POWER and SPAWNRATE. On success the button refreshes its
 * labels and plays a rising "+level" effect. Each frame Update also matches the affordability
 * cover to the money balance and redraws the SPAWNRATE and GRAVITY figures, which change with the
 * game-speed boost.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ButtonUpgrade : BaseController
{
    public ETypeIncremental Type;
    public Text LevelText;
    public Text PriceText;
    public Text TextLevelUp;
    public Text ParamText;
    public GameObject DisableObject;
    public GameObject MaxObject;
    Button m_Button;
    Color ColorMax = new Color(0, 0, 0);
    /// <summary>
    /// Resting position of the level-up text, cached in Awake so each effect starts from the same
    /// spot.
    /// </summary>
    Vector2 m_expUpPos;

    void Awake()
    {
        m_Button = GetComponent<Button>();
        m_expUpPos = TextLevelUp.gameObject.transform.localPosition;
    }

    // Use this for initialization
    public override void Start()
    {
        SetLevel(MainController.IncrementalManager.IncData[Type].ActualLevel);

        m_Button.onClick.AddListener(() =>
        {
            MainController.AudioController.PlayOneShot("Audio/Upgrade");
            IncreLevel(1);
        });
    }

    // Update is called once per frame
    void Update()
    {
        // In auto-play only these two types level themselves, one attempt per frame, subject to
        // the same cap and manager checks as a click.
        if (MainController.GameController.AUTO_PLAY_MODE)
        {
            if (Type == ETypeIncremental.POWER || Type == ETypeIncremental.SPAWNRATE)
            {
                IncreLevel();
            }

        }

        // The cover shows while money is below the current price.
        if (DataManager.Instance.SavegameData.Money < MainController.IncrementalManager.GetPrice(Type))
        {
            DisableObject.SetActive(true);
            if (MainController.IncrementalManager.IncData[Type].ActualLevel >= MainController.IncrementalManager.GetMaxLevel(Type))
            {
                DisableObject.SetActive(true);
            }
        }
        else
        {
            DisableObject.SetActive(false);
        }
        // These two figures depend on GameSpeedBoost, which can change without a level-up, so they
        // are redrawn every frame.
        if (Type == ETypeIncremental.SPAWNRATE || Type == ETypeIncremental.GRAVITY)
        {
            SetLevel();
        }
    }

    public void IncreLevel(int amount = 1,bool ignoreCheck = false)
    {
        // Stops at the cap before asking the manager.
        if (MainController.IncrementalManager.IncData[Type].ActualLevel >= MainController.IncrementalManager.GetMaxLevel(Type))
            return;
        int level = 0;
        level = MainController.IncrementalManager.AddLevel(Type, amount, ignoreCheck);

        // AddLevel's result is used as the new level; zero or less means nothing was bought, so
        // there is no UI change or analytics event.
        if (level > 0)
        {
            SetLevel(level);
            EffectUpdateLevel(level);
            MainController.AnalyticController.LogEvent("upgrade_"+Type.ToString().ToLower(), "level", level);
        }

    }

    public void SetPrice(long value)
    {
        PriceText.text = value.ToString();
    }

    public void SetLevel()
    {
        SetLevel(MainController.IncrementalManager.IncData[Type].ActualLevel);
    }

    public void SetLevel(int level)
    {
        LevelText.text = "LEVEL " + level;
        LevelText.fontSize = 15;
        PriceText.text = MainController.IncrementalManager.GetPrice(Type).ToString();
        // The max marker appears once the level reaches the manager's cap.
        MaxObject.SetActive(level >= MainController.IncrementalManager.GetMaxLevel(Type));

        
        switch (Type)
        {
            case ETypeIncremental.POWER:
                ParamText.text = "" + DataManager.Instance.CurrentPowerParam.Value.ToString("0.##") + " dmg";
                break;
            case ETypeIncremental.SPAWNRATE:
                // Shown as the reciprocal of the spawn-rate multiplier, e.g. a multiplier of 0.5
                // reads "2 Rocket/s"; "0.##" keeps at most two decimals.
                ParamText.text = "" + (1 / MainController.IncrementalManager.GetSpawrateMultiplier()).ToString("0.##") + " Rocket/s";
                // Cyan marks an active speed boost.
                ParamText.color = MainController.GameController.GameSpeedBoost > 1 ? Color.cyan : Color.white;
                break;
            case ETypeIncremental.EARNINGS:
                ParamText.text = "$" + DataManager.Instance.CurrentEarningParam.Earning.ToString("0.##") + "/h";
                break;
            case ETypeIncremental.ACCURACY:
                ParamText.text = "" + DataManager.Instance.CurrentAccuracyParam.Value.ToString("0.##") + "%";
                break;
            case ETypeIncremental.GRAVITY:
                ParamText.text = "" + MainController.IncrementalManager.GetGravityMultiplier().ToString("0.##") + " N";
                ParamText.color = MainController.GameController.GameSpeedBoost > 1 ? Color.cyan : Color.white;
                break;
        }


    }

    /// <summary>
    /// Shows "+" and the new level, not the amount added, e.g. reaching level 7 shows "+7".
    /// </summary>
    public void EffectUpdateLevel(int level)
    {
        TextLevelUp.text = "+" + level;
        TextLevelUp.gameObject.SetActive(true);
        // Snapping back first means a repeat effect restarts from the base position.
        TextLevelUp.transform.localPosition = m_expUpPos;
        // Rises 50 units over 0.3 seconds and hides on completion.
        TextLevelUp.transform.DOLocalMoveY(m_expUpPos.y + 50, 0.3f).OnComplete(() =>
        {
            TextLevelUp.gameObject.SetActive(false);
        });
    }
}
