/*
 * Acts as a planet turret. Every DelayShot seconds it finds the nearest child of
 * RocketParentObject within LimitDistance, shows a laser toward it for 0.3 s and destroys it. Each
 * frame it also checks whether it sits on a Hole collider; if so it stops for good and removes a
 * WormSoldier child.
 */
using UnityEngine;

public class LaserComponent : BaseController
{
    public float DelayShot = 0.8f;
    float CurrentTick;
    public float LimitDistance = 2;
    int m_HoleMask;
    Transform RocketNearest;
    bool Alive = true;

    private float minDistance = 100;

    void Start()
    {
        m_HoleMask = LayerMask.GetMask("Hole");
    }

    // Update is called once per frame
    void Update()
    {
        if (!Alive)
            return;

        if (CurrentTick >= DelayShot)
        {

            // The 100 start only caps the search, so LimitDistance sets the real range unless it
            // exceeds 100.
            minDistance = 100;
            RocketNearest = null;

                // Only direct children of the rocket parent are scanned.
                foreach (Transform RocketTransform in BaseController.MainController.GameController.RocketParentObject.transform)
                {
                    float distance = (RocketTransform.position - transform.position).magnitude;
                    if (distance < minDistance && distance < LimitDistance)
                    {
                        RocketNearest = RocketTransform;
                        minDistance = distance;
                    }
                }
                if (RocketNearest != null)
                {
                    LaserShot(RocketNearest);
                    Destroy(RocketNearest.gameObject, 0);
                }
        
                // The timer resets even without a target, so an empty sky costs a full DelayShot
                // before the next scan.
                CurrentTick = 0;
        }
        else
        {
            CurrentTick += Time.deltaTime;
        }
        CheckDie();
    }

    public void LaserShot(Transform target )
    {
        if (target == null)
            return;

        Transform laser =  BaseController.InstantiatePrefab("Prefabs/Planet/Component/Laser").transform;

        laser.SetParent(this.transform);
        laser.localPosition = Vector3.zero;

        laser.rotation = MathHelper.Look2DPosition(laser.position,target.position);

        Destroy(laser.gameObject, 0.3f);
        

    }

    void CheckDie()
    {
        Collider2D col = Physics2D.OverlapPoint(this.transform.position, m_HoleMask);

        if(col != null)
        {
            Alive = false;

            if(this.transform.Find("WormSoldier") != null )
            {
                Destroy(this.transform.Find("WormSoldier").gameObject);
            }
        }
    }

}
