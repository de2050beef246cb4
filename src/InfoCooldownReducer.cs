/*
 * Shows the current cooldown-reducer multiplier and, while it is above 1, counts its remaining
 * effect time down once per second through InvokeRepeating on TickTok. At zero, SetReady cancels
 * the ticks, puts back the "Cooldown" label and refreshes the multiplier after a one-second
 * coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class InfoCooldownReducer : BaseController
{
    public Text ValueBoosterText;
    public Text CooldownTimeText;
    private int CurrentCooldown;
    private void Start()
    {
        ValueBoosterText.text = "x" + MainController.GameController.CooldownReducer.ToString();
        CooldownTimeText.text = "Cooldown";
    }
    private void Update()
    {

    }
    public void SetInfo()
    {
        CancelInvoke("TickTok");
        ValueBoosterText.text = "x" + MainController.GameController.CooldownReducer.ToString();
        if (MainController.GameController.CooldownReducer > 1f)
        {
            // The starting count is read from save data and replaces any countdown already
            // running. Any fractional seconds are truncated by the int cast.
            CurrentCooldown = (int)DataManager.Instance.SavegameData.CooldownReducerTimeEffect;
            Debug.Log(DataManager.Instance.SavegameData.CooldownReducerTimeEffect);
            InvokeRepeating("TickTok", 0, 1f);
        }
        else
        {
            CooldownTimeText.text = "Cooldown";
        }
    }
    private void TickTok()
    {
        ValueBoosterText.text = "x" + MainController.GameController.CooldownReducer.ToString();
        CooldownTimeText.text = TimeHelper.TimeCooldown(CurrentCooldown);
        // The tick that shows 00:00:00 triggers SetReady. The decrement after it still runs, so
        // the count ends at -1.
        if (CurrentCooldown <= 0)
        {
            SetReady();
        }
        CurrentCooldown--;
    }
    public void SetReady()
    {
        CooldownTimeText.text = "Cooldown";
        CancelInvoke("TickTok");
        StartCoroutine(_Ready());
    }

    IEnumerator _Ready()
    {
        yield return new WaitForSeconds(1);
        ValueBoosterText.text = "x" + MainController.GameController.CooldownReducer.ToString();
    }
}
