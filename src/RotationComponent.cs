/*
 * Spins the object around the world origin about the z axis at Speed degrees per second, only
 * while the game is playing; a Direction of -1 reverses the spin.
 */
using UnityEngine;

public class RotationComponent : BaseController
{
    public float Speed = 5f;
    public int Direction = 1;

    void Start()
    {

    }

    void Update()
    {
        if (MainController.GameController.IsPlaying)
        {
            gameObject.transform.RotateAround(Vector3.zero, Vector3.forward * Direction, Speed * Time.deltaTime);
        }
    }
}
