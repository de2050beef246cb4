/*
 * Toggle that shows the music setting, starts from the saved value and writes each change back to
 * SettingData.Music.
 */
using UnityEngine;

public class ButtonMusic : ButtonOnOff
{
    protected override void Start()
    {
        base.Start();

        SetOn(DataManager.Instance.SettingData.Music);
    }

    protected override void HandleButton()
    {
        base.HandleButton();

        DataManager.Instance.SettingData.Music = IsEnable;
    }

}
