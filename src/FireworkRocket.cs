/*
 * On a planet hit the rocket stops and is parented to the planet. One second later it fires 20
 * RocketMini rockets in random directions, and 0.2 s after that it explodes as a normal rocket
 * would.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FireworkRocket : Rocket
{
    int NumRocketMini = 20;

    protected override void OnHitPlanet(Vector3 _Position)
    {
        m_CheckCollisions = false;
        m_CanMove = false;
        transform.SetParent(BaseController.MainController.GameController.PlanetParentObject.transform);
        RemoveTrail();
        StartCoroutine(Delay(_Position));
    }

    IEnumerator Delay(Vector3 _Position )
    {

        yield return new WaitForSeconds(1);
        ReleaseRocketMini();

        yield return new WaitForSeconds(0.2f);
        base.OnHitPlanet(_Position);

    }

    void ReleaseRocketMini()
    {
        Vector3 eulerOld = transform.rotation.eulerAngles;
        for (int i =0; i < NumRocketMini;i++)
        {
            Vector3 eulerAngle = eulerOld ;
            // Each mini turns 90 to 179 degrees left or right of this rocket's heading, so none
            // keeps flying straight on.
            eulerAngle.z += UnityEngine.Random.RandomRange(90, 180) * (UnityEngine.Random.RandomRange(0, 2) == 0 ? 1:-1);

            Quaternion quat = Quaternion.Euler(eulerAngle);

            // Rocket.Awake runs inside Instantiate, so a prefab with m_FocusCenter set has this
            // rotation replaced by its SetBaseRotation.
            GameObject RocketMini = Instantiate(Resources.Load("Prefabs/Rocket/RocketMini") as GameObject, this.transform.position, quat);
            RocketMini.transform.localScale = RocketMini.transform.localScale / 1.25f;
            RocketMini.transform.SetParent(BaseController.MainController.GameController.RocketParentObject.transform);

        }
    }
    
}
