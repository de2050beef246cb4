/*
 * Each of the first 20 planet hits digs a crater and turns the rocket back outward, and the 21st
 * hit explodes it like a normal rocket.
 */
using UnityEngine;

public class BumpBomb : Rocket
{
    int NextDirection;
    int NumHole = 20;
    private void Start()
    {
        NextDirection = UnityEngine.Random.RandomRange(0, 2) == 0 ? 1 : -1;
        m_AllowForceRotation = false;
    }
    protected override void OnHitPlanet(Vector3 _Position)
    {
        if(NumHole > 0)
        {
            TriggerExplosionAnim(_Position);
            BaseController.MainController.HoleManager.RegisterExplode(_Position, CalculateRadius());
            Vector3 forward = transform.position.normalized;
            // With forward (1,0,0) and NextDirection 1 the cross gives (0,1,0), so up becomes
            // (0.71,0.71,0), 45 degrees off the outward line.
            Vector3 updir =
            (forward + Vector3.Cross(Vector3.forward * NextDirection, forward))
            .normalized;
            transform.up = updir;

            NumHole--;
        }
        else
        {
            base.OnHitPlanet(_Position);
        }

    }    
}
