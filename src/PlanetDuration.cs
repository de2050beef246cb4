/*
 * At Start, sets up three rotating shields from the current planet parameters. ShieldTranform is
 * shown only when ValueExtraFirst exceeds 2, and ValueExtraThird gives the three speeds in order.
 */
using UnityEngine;

public class PlanetDuration : Planet
{
    public Transform ShieldTranform;
    public Transform Shield1Tranform;
    public Transform Shield2Tranform;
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

        // A value of 2 hides the first shield; 2.5 shows it.
        if( param.ValueExtraFirst <= 2f )
        {
            ShieldTranform.gameObject.SetActive(false);
        }
        else
        {
            ShieldTranform.gameObject.SetActive(true);
            RotationComponent rot = ShieldTranform.GetComponent<RotationComponent>();
            rot.Speed = param.ValueExtraThird[0];
        }

        // Indices 1 and 2 are read even when the first shield is hidden, so ValueExtraThird needs
        // three entries.
        RotationComponent rot1 = Shield1Tranform.GetComponent<RotationComponent>();
        rot1.Speed = param.ValueExtraThird[1];

        RotationComponent rot2 = Shield2Tranform.GetComponent<RotationComponent>();
        rot2.Speed = param.ValueExtraThird[2];
    }
    
}
