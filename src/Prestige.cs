/*
 * A turret that orbits the world origin while the game is playing. Every ShotDelayTime seconds it
 * fires a shrunken mini rocket with its trail hidden, parented under the game's rocket container.
 */
using UnityEngine;

public class Prestige : BaseController
{
    public int Direction = 1;
    public float Speed = 60;
    public float ShotDelayTime = 2;

    private float CurrenTimeCount;

    void Start()
    {
        CurrenTimeCount = 0;
    }

    void Update()
    {
        if (!MainController.GameController.IsPlaying)
        {
            return;
        }

        gameObject.transform.RotateAround(Vector3.zero, Vector3.forward * Direction, Speed * Time.deltaTime);

        // A frame either counts up or fires, never both, and the timer resets to zero without
        // carrying over; so with ShotDelayTime 2, shots come slightly more than two seconds apart.
        if (CurrenTimeCount >= ShotDelayTime)
        {
            Shot();
            CurrenTimeCount = 0;
        }
        else
        {
            CurrenTimeCount += Time.deltaTime;
        }
    }

    private void Shot()
    {
        GameObject RocketGameObject = Instantiate(Resources.Load("Prefabs/Rocket/RocketMini") as GameObject, transform.position, transform.rotation);
        Rocket Rocket = RocketGameObject.GetComponent<Rocket>();
        Rocket.m_TrailParticles.gameObject.SetActive(false);
        // Dividing by 1.25 leaves the rocket at 80% of the prefab's scale.
        RocketGameObject.transform.localScale = RocketGameObject.transform.localScale / 1.25f;                
        RocketGameObject.transform.SetParent(MainController.GameController.RocketParentObject.transform);
    }
}
