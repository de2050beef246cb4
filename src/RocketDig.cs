using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RocketDig : Rocket {

    public int m_HoleCount = 3;

    protected override void OnHitPlanet(Vector3 _Position)
    {
        // Disable Collision
        m_CheckCollisions = false;
        StartCoroutine(DigCoroutine());
    }

    private IEnumerator DigCoroutine() {
        Vector3 explPos = m_Transform.position;
        // Dig budget and hole spacing; radius 10 with three holes gives 2.7 units spaced 0.9
        // apart.
        float distance = m_RadiusExplosion * m_HoleCount * .09f ;
        float holeDistance = m_RadiusExplosion * .09f;

        MainController.HoleManager.RegisterExplode(explPos, m_RadiusExplosion);
        bool done = false;
        do {
            yield return null; //waits one frame
            Vector3 diff = m_Transform.position - explPos;
            Vector3 dir = diff.normalized;
            float frameDistance = diff.magnitude;
            if(frameDistance > distance) {
                done = true;
                frameDistance = distance;
            }
            distance-=frameDistance;
            // Fills the distance moved since the last hole with holes every holeDistance until the
            // budget is spent; the last one of a frame stops at the rocket, never beyond it.
            while(frameDistance>0) {
                frameDistance -= holeDistance;
                explPos += dir*(holeDistance + Mathf.Min(frameDistance, 0f));
                MainController.HoleManager.RegisterExplode(explPos, m_RadiusExplosion);
            }
        }
        while(!done);
        MainController.HoleManager.RegisterExplode(explPos, m_RadiusExplosion);
        Explode(explPos);
    }
    
}
