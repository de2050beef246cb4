/*
 * Each frame Update pushes the cloud toward the origin at m_SpeedModifier units per second. Nibble
 * digs a crater of the stored radius whenever the cloud has moved more than 1.2 times holeDistance
 * from the last crater, until HoleCount runs out; then the cloud removes itself without a blast.
 * OnHitPlanet sets that radius, the spacing and the start point, and digs the first crater.
 */
using UnityEngine;

public class NapalmCloud : Rocket
{
    private Vector3 dir;
    private Vector3 explPos;
    private float radius;
    private float holeDistance;
    private bool done;

    int HoleCount = 15;
    protected override void OnHitPlanet(Vector3 _Position)
    {
        m_CanMove = false;
        explPos = this.m_Transform.position;
        radius = CalculateRadius();

        // With a radius of 2, holeDistance is 0.18, so Nibble digs every 0.216 units.
        holeDistance = radius * 0.09f;

        TriggerExplosionAnim(explPos);

        BaseController.MainController.HoleManager.RegisterExplode(explPos, radius);
    }

    protected override void Update()
    {
        base.Update();

        dir = m_Transform.position.normalized;
        m_Transform.position += -dir * m_SpeedModifier * Time.deltaTime;


        Nibble();
    }

    private void Nibble()
    {
        if (done)
            return;

        if (HoleCount > 0)
        {
            Vector3 dif = m_Transform.position - explPos;
            float distance = dif.magnitude;

            if (distance > holeDistance * 1.2f)
            {
                Debug.Log(distance + " : " + explPos + " : " + m_Transform.position);
                explPos = m_Transform.position;
                TriggerExplosionAnim(explPos);
                BaseController.MainController.HoleManager.RegisterExplode(explPos, radius);
                HoleCount--;
            }
        }
        else
        {
            Explode(m_Transform.position, false);
            Destroy(this.gameObject);
            done = true;
        }
    }
}
