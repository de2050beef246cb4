/*
 * Destroys its object once layer 0's current animator state length plus delay has elapsed.
 */
using UnityEngine;

public class AnimationAutoDestroy : MonoBehaviour
{
    public float delay;

    void Start()
    {
        Destroy(gameObject, GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length + delay);
    }
}
