/*
 * Shows the player's place within a group of four levels. Three tick labels are numbered from the
 * group's first level and lit up to the current step, and a slider animates to a fixed value for
 * that step.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ProgressLevel : BaseController
{
    public Slider m_Slider;
    public Text m_Tick1;
    public Text m_Tick2;
    public Text m_Tick3;

    int MaxSlider = 33;
    /// <summary>
    /// Indexed by level % 4. Remainder 0, the fourth level of a group, maps to the full 33;
    /// remainders 1, 2 and 3 map to 3, 12 and 21.
    /// </summary>
    int[] TickSlider = new int[] { 33, 3, 12, 21 };
    Color ColorTickActive = new Color(0.7333334f, 0.2470588f, 0.4588235f);
    Color ColorTickDeactive = new Color(0f, 0f, 0f);

    private void Start()
    {
        m_Slider.maxValue = MaxSlider;
        m_Slider.wholeNumbers = true;

        UpdateProgress();
    }
    void Update()
    {

    }

    public void UpdateProgress()
    {
        // For example, level 5 gives 1 and level 8 gives 0.
        int CurrentLevelTick = DataManager.Instance.SavegameData.CurrentLevel % 4;

        // The division is on integers before Floor runs. Level 5 gives 1*4+1 = 5, so the labels
        // read 5, 6 and 7; level 8 gives (7/4)*4+1, which is also 5.
        float BaseText = Mathf.Floor((DataManager.Instance.SavegameData.CurrentLevel - 1) / 4) * 4 + 1;
        m_Tick1.text = BaseText + "";
        m_Tick2.text = (BaseText + 1) + "";
        m_Tick3.text = (BaseText + 2) + "";

        // Ticks of a new group start unlit.
        m_Tick1.color = ColorTickDeactive;
        m_Tick2.color = ColorTickDeactive;
        m_Tick3.color = ColorTickDeactive;
        // A remainder of 0 means the group's last level, so all three ticks light up.
        if (CurrentLevelTick >= 1 || CurrentLevelTick == 0)
        {
            m_Tick1.color = ColorTickActive;
        }
        if (CurrentLevelTick >= 2 || CurrentLevelTick == 0)
        {
            m_Tick2.color = ColorTickActive;
        }
        if (CurrentLevelTick >= 3 || CurrentLevelTick == 0)
        {
            m_Tick3.color = ColorTickActive;
        }

        // Animates over half a second rather than jumping to the new value.
        m_Slider.DOValue(TickSlider[CurrentLevelTick], 0.5f);
    }
}
