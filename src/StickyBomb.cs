/*
 * On hitting the planet, the rocket stops moving and colliding, attaches to the planet container,
 * drops its trail, and explodes DelayTimeExplode seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StickyBomb : Rocket
{
    private float DelayTimeExplode = 2f;

    /// <summary>
    /// Events - Hit The Planet
    /// </summary>
    protected override void OnHitPlanet(Vector3 _Position)
    {        
        // Disable Collision
        m_CheckCollisions = false;
        m_CanMove = false;
        // Parenting under the planet object makes the bomb follow the planet's transform while it
        // waits.
        transform.SetParent(MainController.GameController.PlanetParentObject.transform);

        RemoveTrail();

        StartCoroutine(ExplodeCoroutine());
    }

    private IEnumerator ExplodeCoroutine()
    {
        yield return new WaitForSeconds(DelayTimeExplode);        
        Explode(transform.position, true);
    }

    
}
