/*
 * On Start, copies the current planet's ValueExtraFirst into the DelayShot of the LaserComponent
 * on every direct child of this planet, so each child needs one.
 */
using UnityEngine;

public class PlanetStarfruit : Planet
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

        for (int i = 0; i < m_Transform.childCount; i++)
        {
            Transform Child = m_Transform.GetChild(i);
            LaserComponent LaserComponent = Child.GetComponent<LaserComponent>();
            LaserComponent.DelayShot = PlanetParam.ValueExtraFirst;
        }

    }
}
