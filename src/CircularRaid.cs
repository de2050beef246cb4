using UnityEngine;

/// <summary>
/// Places its children evenly on a circle around the world origin, rotating the parent's own
/// position.
/// </summary>
public class CircularRaid : WeaponSpecial
{
    Transform m_Transform;
    protected override void Awake()
    {
        m_Transform = transform;
        base.Awake();
    }
    protected override void Init()
    {

        int ChildCount = m_Transform.childCount;
        // Children sit 360 / ChildCount degrees apart, 51.43 for seven. Zero children would divide by
        // zero.
        float Angel = 360f / ChildCount;

        for (int i = 0; i < ChildCount; i++)
        {
            Transform child = m_Transform.GetChild(i);
            child.position = Quaternion.AngleAxis(Angel * i, Vector3.forward) * m_Transform.position;
        }
    }
}
