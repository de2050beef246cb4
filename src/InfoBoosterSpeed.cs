/*
 * Shows the current game speed multiplier and, while it is above 1, counts the remaining boost
 * seconds down once per second using InvokeRepeating on TickTok. When the count reaches zero,
 * SetReady stops the ticking, puts back the "Speed" label, and re-reads the multiplier one second
 * later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class InfoBoosterSpeed : BaseController
{
    public Text ValueBoosterText;
    public Text CooldownTimeText;
    private int CurrentCooldown;
    private bool IsCounting = false;
    private void Start()
    {
        ValueBoosterText.text = "x" + MainController.GameController.GameSpeedBoost.ToString();
        CooldownTimeText.text = "Speed";
    }
    private void Update()
    {

    }
    public void SetInfo(int timeEff)
    {
        // Cancelling first stops repeated calls from stacking a second one-second timer on the
        // same countdown.
        CancelInvoke("TickTok");
        ValueBoosterText.text = "x" + MainController.GameController.GameSpeedBoost.ToString();
        if (MainController.GameController.GameSpeedBoost > 1f)
        {
            // Keeps the longer of the new and the remaining time; for example, with 40 seconds
            // left and a new 30, the countdown stays at 40.
            CurrentCooldown = Mathf.Max(timeEff, CurrentCooldown);
            InvokeRepeating("TickTok", 0, 1f);
        }
        else
        {
            CooldownTimeText.text = "Speed";
        }
    }
    private void TickTok()
    {
        ValueBoosterText.text = "x" + MainController.GameController.GameSpeedBoost.ToString();
        CooldownTimeText.text = TimeHelper.TimeCooldown(CurrentCooldown);
        // The tick that shows 00:00:00 calls SetReady, which stops further ticks. The decrement
        // below still runs, so the count ends at -1.
        if (CurrentCooldown <= 0)
        {
            SetReady();
        }
        CurrentCooldown--;
        IsCounting = true;
    }
    public void SetReady()
    {
        IsCounting = false;
        CooldownTimeText.text = "Speed";
        CancelInvoke("TickTok");
        StartCoroutine(_Ready());
    }

    IEnumerator _Ready()
    {
        yield return new WaitForSeconds(1);
        ValueBoosterText.text = "x" + MainController.GameController.GameSpeedBoost.ToString();
    }
}
