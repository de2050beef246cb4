/*
 * A rocket whose empty SetBaseRotation makes Init keep the rotation it was spawned with.
 */
using UnityEngine;

public class FragMini : Rocket
{
    protected override void SetBaseRotation()
    {

    }

    protected override void Explode(Vector3 _Position, bool _WithExplosion = true)
    {
        base.Explode(_Position, _WithExplosion);
    }
   
}
