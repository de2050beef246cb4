/*
 * On a planet hit, drops an unrotated NapalmCloud at the rocket's position among the rockets, then
 * explodes as a normal rocket.
 */
using UnityEngine;

public class NapalmBomb : Rocket
{
    protected override void OnHitPlanet(Vector3 _Position)
    {
        GameObject minibomb = Instantiate(Resources.Load("Prefabs/Rocket/NapalmCloud") as GameObject, this.transform.position, Quaternion.identity);
        minibomb.transform.SetParent(BaseController.MainController.GameController.RocketParentObject.transform);
        base.OnHitPlanet(_Position);
    }
}
