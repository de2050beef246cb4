/*
 * Places the children of OrbitGroup at even angles around the planet on Start, each turned toward
 * the center.
 */
using UnityEngine;
using DG.Tweening;

public class PlanetPineCone : Planet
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
        // Initialize all pincone orbit        
        int Count = OrbitGroup.childCount;
        float Delta = 360f / Count;
        for(int i = 0; i < Count; i++)
        {
            Transform PinCone = OrbitGroup.GetChild(i);
            // Each child's position is OrbitGroup's position rotated about the z axis by Delta *
            // i, minus this planet's position; with four children the steps are 0, 90, 180 and 270
            // degrees.
            PinCone.position = Quaternion.AngleAxis(Delta * i, Vector3.forward) * OrbitGroup.position - m_Transform.position;
            PinCone.rotation = MathHelper.Look2DCenter(PinCone.position);
        }
    }
}
