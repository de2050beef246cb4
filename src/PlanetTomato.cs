/*
 * On Start, sets the RegenComponent on this same object to regenerate at the interval given by the
 * current planet's ValueExtraFirst.
 */
using UnityEngine;
using DG.Tweening;

public class PlanetTomato : Planet
{
    private Transform m_Transform;

    public override void Awake()
    {
        m_Transform = transform;
        base.Awake();
    }

    public override void Start()
    {
        Init();
    }

    private void Init()
    {           
        PlanetLevelEntity.Param PlanetParam = DataManager.Instance.CurrentPlanetParam;

        RegenComponent RegenComponent = m_Transform.GetComponent<RegenComponent>();
        RegenComponent.TimeRegen = PlanetParam.ValueExtraFirst;
    }
}
