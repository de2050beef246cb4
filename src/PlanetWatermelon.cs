/*
 * On Start, replaces the seeds under SeedGroup with 30 newly instantiated seed prefabs. They are
 * spread evenly around the planet, each faces the center, and each gets a defense limit from the
 * current planet's parameters.
 */
using UnityEngine;
using DG.Tweening;

public class PlanetWatermelon : Planet
{
    public Transform SeedGroup;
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

        // Remove default seeds
        foreach (Transform Child in SeedGroup)
        {
            Destroy(Child.gameObject);
        }

        // Initialize seeds
        int NumPepita = 30;
        // 360 / NumPepita divides integers before the result becomes a float, so 30 seeds give a
        // 12-degree step.
        float Delta = 360 / NumPepita;
        for (int i = 0; i < NumPepita; i++)
        {
            Transform PepitaTransform = InstantiatePrefab("Prefabs/Planet/Component/SeedWatermelon").transform;
            DefenComponent DefenComponent = PepitaTransform.GetComponent<DefenComponent>();
            // The cast drops the fraction, so a ValueExtraFirst of 2.9 gives a limit of 2.
            DefenComponent.DefenCountLimit = (int)PlanetParam.ValueExtraFirst;

            PepitaTransform.SetParent(SeedGroup);
            PepitaTransform.localScale = Vector3.one;
            // The seed is parented and scaled before it is placed, so the world position set here
            // is the final one.
            PepitaTransform.position = Quaternion.AngleAxis(Delta * i, Vector3.forward) * SeedGroup.position - m_Transform.position;
            PepitaTransform.rotation = MathHelper.Look2DCenter(PepitaTransform.position);
        }
    }

}
