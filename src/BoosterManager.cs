using UnityEngine;

/// <summary>
/// Timed boosts: game speed, weapon cooldown reducer and doubled cash, plus the instant time warp.
/// Each ends by itself when its time is up.
/// </summary>
public class BoosterManager : BaseController
{
    public int TimeEffectMoneyX2 = 120;
    // Cash per hit is multiplied by this while the watch-ad boost runs.
    public int MoneyMultiply = 1;
    private float BoosterSpeedEnd;

    public override void Start()
    {
        // A cooldown reducer bought before the last quit resumes for the time it had left.
        SavegameData save = DataManager.Instance.SavegameData;
        float timeLeft = save.CooldownReducerTimeEffect - (float)(System.DateTime.Now - save.CooldownReducerStart).TotalSeconds;
        if (save.CooldownReducerTimeEffect > 0 && timeLeft >= 1)
        {
            CooldownReducer((int)save.CooldownReducerMutiply, (int)timeLeft);
        }
    }

    public bool BoosterSpeed(int multiply, int timeEffect)
    {
        if (!UFOSpeed(multiply, timeEffect))
            return false;

        BoosterCard(EBoosterType.SPEED)?.SetCooldown(timeEffect);
        return true;
    }

    /// <summary>
    /// Refused while a stronger boost runs; an equal one runs on to the later end.
    /// </summary>
    public bool UFOSpeed(int multiply, int timeEffect)
    {
        GameController gameController = MainController.GameController;
        if (gameController.GameSpeedBoost > multiply)
            return false;

        gameController.GameSpeedBoost = multiply;
        BoosterSpeedEnd = Mathf.Max(BoosterSpeedEnd, Time.time + timeEffect);
        CancelInvoke("EndBoosterSpeed");
        Invoke("EndBoosterSpeed", BoosterSpeedEnd - Time.time);
        MainController.GameUIController.InfoBoosterSpeed.SetInfo(timeEffect);
        return true;
    }

    void EndBoosterSpeed()
    {
        MainController.GameController.GameSpeedBoost = 1;
        BoosterSpeedEnd = 0;
    }

    /// <summary>
    /// Refused while one runs. Kept in the save so that a restart resumes it.
    /// </summary>
    public bool CooldownReducer(int multiply, int timeEffect)
    {
        if (MainController.GameController.CooldownReducer > 1)
            return false;

        MainController.GameController.CooldownReducer = multiply;
        SavegameData save = DataManager.Instance.SavegameData;
        save.CooldownReducerMutiply = multiply;
        save.CooldownReducerStart = System.DateTime.Now;
        save.CooldownReducerTimeEffect = timeEffect;
        DataManager.Instance.Savegame();

        MainController.GameUIController.InfoCooldownReducer.SetInfo();
        BoosterCard(EBoosterType.COOLDOWNREDUCER)?.SetCooldown(timeEffect);
        Invoke("EndCooldownReducer", timeEffect);
        return true;
    }

    void EndCooldownReducer()
    {
        MainController.GameController.CooldownReducer = 1;
        DataManager.Instance.SavegameData.CooldownReducerTimeEffect = 0;
        DataManager.Instance.Savegame();
    }

    public void TimeWarpBooster(int hours)
    {
        DataManager.Instance.SavegameData.Money += DataManager.Instance.CurrentEarningParam.Earning * hours;
        DataManager.Instance.Savegame();
    }

    public void MoneyX2()
    {
        MoneyMultiply = 2;
        CancelInvoke("EndMoneyX2");
        Invoke("EndMoneyX2", TimeEffectMoneyX2);
    }

    void EndMoneyX2()
    {
        MoneyMultiply = 1;
    }

    private ButtonBooster BoosterCard(EBoosterType type)
    {
        return MainController.GameUIController.ButtonBoosters.Find(b => b.Booster.Type == type);
    }
}
