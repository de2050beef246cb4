/*
 * Spreads the laser guns under OrbitGroup evenly around the planet on Start and turns each toward
 * the center. Each gun's shot delay is taken from the current planet's level parameters.
 */
using UnityEngine;
using DG.Tweening;

public class PlanetRamputa : Planet
{ 
    public Transform OrbitGroup;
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
        int Count = OrbitGroup.childCount;
        float Delta = 360f / Count;
        for (int i = 0; i < Count; i++)
        {
            Transform LaserGun = OrbitGroup.GetChild(i);  
            // Every child of OrbitGroup must carry a LaserComponent, and its DelayShot is set from
            // ValueExtraFirst before the gun is placed.
            LaserComponent LaserComponent = LaserGun.GetComponent<LaserComponent>();
            LaserComponent.DelayShot = PlanetParam.ValueExtraFirst;            
            LaserGun.position = Quaternion.AngleAxis(Delta * i, Vector3.forward) * OrbitGroup.position - m_Transform.position;
            LaserGun.rotation = MathHelper.Look2DCenter(LaserGun.position);
        }
    }

    void Update()
    {
    }
}
