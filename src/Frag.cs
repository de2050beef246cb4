/*
 * On a planet hit, scatters NumMiniBomb MiniFrag rockets from the impact point at random angles,
 * then explodes at once through the base rocket.
 */
using UnityEngine;

public class Frag : Rocket
{
    public int NumMiniBomb = 5;
    protected override void OnHitPlanet(Vector3 _Position)
    {
        Vector3 eulerOld = transform.rotation.eulerAngles;
        for (int i = 0; i < NumMiniBomb; i++)
        {
            Vector3 eulerAngle = eulerOld;

            // A coin flip picks either a side turn of 45 to 89 degrees or a near reversal of 160
            // to 179 degrees, each to a random side.
            if (UnityEngine.Random.RandomRange(0, 2) == 0)
            {
                eulerAngle.z += UnityEngine.Random.RandomRange(45, 90) * (UnityEngine.Random.RandomRange(0, 2) == 0 ? 1 : -1);
            }
            else
            {
                eulerAngle.z += UnityEngine.Random.RandomRange(160,180)* (UnityEngine.Random.RandomRange(0, 2) == 0 ? 1 : -1);
            }

            Quaternion quat = Quaternion.Euler(eulerAngle);

            GameObject RocketMini = Instantiate(Resources.Load("Prefabs/Rocket/MiniFrag") as GameObject, this.transform.position, quat);
            RocketMini.transform.SetParent(BaseController.MainController.GameController.RocketParentObject.transform);

        }
        base.OnHitPlanet(_Position);
    }
}
