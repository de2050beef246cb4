/*
 * At Start, sets the shield's hit limit from the current planet parameter's ValueExtraFirst,
 * truncated, so 3.7 breaks it on the third hit; base Start is not called.
 */
using UnityEngine;

public class PlanetCoconut : Planet
{
    public Transform ShieldTranform;
    Transform m_Transform;
    public override void Awake()
    {
        m_Transform = transform;
        base.Awake();
    }
    public override void Start()
    {
        Init();        
    }
    void Init()
    {
        PlanetLevelEntity.Param param = DataManager.Instance.CurrentPlanetParam;
        DefenComponent defen = ShieldTranform.GetComponent<DefenComponent>();
        defen.DefenCountLimit = (int)param.ValueExtraFirst;
    }
}
