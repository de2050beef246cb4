/*
 * After hitting the planet, the rocket digs a trail of holes while steering itself. Each frame it
 * leans toward the world origin, and after each tenth of the dig budget it kicks alternately left
 * and right. It explodes at its own position once the budget is spent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ZigZagBomb : Rocket
{
    private int m_HoleCount = 20;
    private bool LefSide = true;
    private int NumChangeDirection = 10;

    protected override void OnHitPlanet(Vector3 _Position)
    {
        // Disable Collision       
        m_CheckCollisions = false;
        m_CanRotate = false;
        StartCoroutine(DigCoroutine());
    }


    private IEnumerator DigCoroutine()
    {
        Vector3 explPos = m_Transform.position;
        // With m_RadiusExplosion 10, the hole spacing is 0.9, the budget 18 units, and a turn is
        // due about every 1.8 units.
        float distance = m_RadiusExplosion * m_HoleCount * .09f;
        float holeDistance = m_RadiusExplosion * .09f;
        float dirChangeDistance = distance / NumChangeDirection;
        float dirChangeRef = distance;

        MainController.HoleManager.RegisterExplode(explPos, m_RadiusExplosion);

        bool done = false;
        do
        {
            yield return null; //waits one frame
            Vector3 diff = m_Transform.position - explPos;
            Vector3 dir = diff.normalized;
            float frameDistance = diff.magnitude;
            if (frameDistance > distance)
            {
                done = true;
                frameDistance = distance;
            }
            distance -= frameDistance;

            Vector3 localForward = m_Transform.up;
            Vector3 centerDiff = -(m_Transform.position);
            // Lerps the rocket's up vector toward the vector pointing at the origin by 2 *
            // deltaTime (about 0.033 at 60 frames per second), then sets the z rotation to that
            // blended direction.
            Vector3 nextDirection = Vector3.Lerp(localForward, centerDiff, Time.deltaTime * 2f);
            m_Transform.rotation = Quaternion.Euler(0, 0, Vector3.SignedAngle(Vector3.up, nextDirection, Vector3.forward));

            // dirChangeRef holds the remaining budget at the last turn. Once more than
            // dirChangeDistance has been used since then, the rocket makes a random turn of
            // roughly 30 to 60 degrees, positive and negative in turn.
            if (dirChangeRef - distance > dirChangeDistance)
            {
                dirChangeRef = distance;

                if (LefSide)
                {
                    m_Transform.Rotate(0, 0, Random.RandomRange(30, 60));
                    LefSide = false;
                }
                else
                {
                    m_Transform.Rotate(0, 0, Random.RandomRange(-30, -60));
                    LefSide = true;
                }
            }
            
            while (frameDistance > 0)
            {
                frameDistance -= holeDistance;
                // Each hole steps a full spacing, so a frame's distance is rounded up: 2.0 units
                // with spacing 0.9 gives three holes 2.7 units along.
                explPos += dir * holeDistance;
                MainController.HoleManager.RegisterExplode(explPos, m_RadiusExplosion);
            }
        }
        while (!done);

        Explode(m_Transform.position);
    }
}
