/*
 * Places its children on a circle around the world origin at this object's distance, at equal
 * angle steps about the z axis.
 */
using UnityEngine;

public class Gatcha5 : WeaponSpecial
{
    Transform m_Transform;
    int NumberRocket = 5;
    protected override void Awake()
    {
        m_Transform = transform;
        base.Awake();
    }
    protected override void Init()
    {
       
        int ChildCount = m_Transform.childCount;
        // This is integer division, so seven children get 51 degrees, not 51.43, and zero children
        // throw.
        float Angel = 360 / ChildCount;
        Debug.Log("Tranform Parent:"+ m_Transform.position);
        for (int i = 0; i < ChildCount; i++)
        {
            Transform child = m_Transform.GetChild(i);
            child.position = Quaternion.AngleAxis(Angel * i, Vector3.forward)*  m_Transform.position;            
        }
    }
}
