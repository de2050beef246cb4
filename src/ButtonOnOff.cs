/*
 * Base on/off toggle. It expects child objects named "Enable" and "Disable" and keeps exactly one
 * of them visible. It mirrors the visible state into IsEnable and then calls the HandleButton
 * hook, which subclasses override to store the value.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ButtonOnOff : BaseController
{
    protected Button m_Button;
    protected Transform m_Enable;
    protected Transform m_Disable;
    protected bool IsEnable = true;

    protected void Awake()
    {
        m_Button = GetComponent<Button>();

        m_Enable = transform.Find("Enable");
        m_Disable = transform.Find("Disable");

    }

    // Use this for initialization
    protected virtual void Start()
    {
        m_Button.onClick.AddListener(() =>
        {
            OnOff();
        });

    }
    protected void OnOff()
    {
        // Flips "Enable" first, then derives "Disable" and IsEnable from it, so the three never
        // disagree.
        m_Enable.gameObject.SetActive(!m_Enable.gameObject.activeSelf);
        m_Disable.gameObject.SetActive(!m_Enable.gameObject.activeSelf);
        IsEnable = m_Enable.gameObject.activeSelf;
        HandleButton();
    }
    /// <summary>
    /// Unlike a click this applies a given state, but it still runs HandleButton, so subclasses
    /// write the value back even during initialisation.
    /// </summary>
    public virtual void SetOn(bool flag = true)
    {
        m_Enable.gameObject.SetActive(flag);
        m_Disable.gameObject.SetActive(!m_Enable.gameObject.activeSelf);
        IsEnable = m_Enable.gameObject.activeSelf;
        HandleButton();
    }

    protected virtual void HandleButton()
    {

    }
}
