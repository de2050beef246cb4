/*
 * After hitting the planet, the rocket stops colliding and keeps flying while a coroutine carves
 * holes along its path for a fixed distance. It then explodes at the last hole and releases
 * NumMiniBomb fragment rockets from its own current position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RocketDigBombBomb : Rocket
{
    public int m_HoleCount = 5;
    public int NumMiniBomb = 10;

    /// <summary>
    /// Events - Hit The Planet
    /// </summary>
    protected override void OnHitPlanet(Vector3 _Position)
    {
        // Disable Collision       
        m_CheckCollisions = false;
        StartCoroutine(DigCoroutine());
    }

    private IEnumerator DigCoroutine()
    {
        Vector3 explPos = m_Transform.position;
        // The dig budget is m_HoleCount hole spacings: with m_RadiusExplosion 10 and m_HoleCount
        // 5, spacing is 0.9 and the budget 4.5 units.
        float distance = m_RadiusExplosion * m_HoleCount * .09f;
        float holeDistance = m_RadiusExplosion * .09f;

        MainController.HoleManager.RegisterExplode(explPos, m_RadiusExplosion);
        bool done = false;
        do
        {
            yield return null; //waits one frame
            Vector3 diff = m_Transform.position - explPos;
            Vector3 dir = diff.normalized;
            float frameDistance = diff.magnitude;
            // When the distance moved since the last hole exceeds what remains, this frame is
            // clamped to the remainder and becomes the final one.
            if (frameDistance > distance)
            {
                done = true;
                frameDistance = distance;
            }
            distance -= frameDistance;
            while (frameDistance > 0)
            {
                // The last hole of a frame is shortened by the overshoot so it lands on the
                // rocket. For example, 2.0 units with spacing 0.9 gives steps of 0.9, 0.9 and 0.2.
                frameDistance -= holeDistance;
                explPos += dir * (holeDistance + Mathf.Min(frameDistance, 0f));
                MainController.HoleManager.RegisterExplode(explPos, m_RadiusExplosion);
            }
        }
        while (!done);

        MainController.HoleManager.RegisterExplode(explPos, m_RadiusExplosion);
        Explode(explPos);

        ReleaseMiniBomb();
    }

    /// <summary>
    /// Release the mini bomb
    /// </summary>
    private void ReleaseMiniBomb()
    {
        Vector3 DefaultAngle = transform.rotation.eulerAngles;
        for (int i = 0; i < NumMiniBomb; i++)
        {
            Vector3 TempAngle = DefaultAngle;
            // Each fragment's heading is the rocket's z angle turned by 0 to 169 degrees, to
            // either side with even odds.
            TempAngle.z += Random.RandomRange(0, 170) * (Random.RandomRange(0, 2) == 0 ? 1 : -1);

            Quaternion TempRotation = Quaternion.Euler(TempAngle);
            GameObject RocketGameObject = Instantiate(Resources.Load("Prefabs/Rocket/MiniFrag") as GameObject, transform.position, TempRotation);
            RocketGameObject.transform.SetParent(MainController.GameController.RocketParentObject.transform);
        }
    }

}
