/*
 * Toggle that shows the sound setting, starts from the saved value and writes each change back to
 * SettingData.Sound.
 */
using UnityEngine;

public class ButtonSound : ButtonOnOff
{
    protected override void Start()
    {
        base.Start();

        SetOn(DataManager.Instance.SettingData.Sound);
    }

    protected override void HandleButton()
    {
        base.HandleButton();
        DataManager.Instance.SettingData.Sound = IsEnable;
       
    }

}
