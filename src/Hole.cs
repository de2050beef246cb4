/*
 * Sizes a hole once at Start by multiplying its scale by Radius, so Radius 2 doubles it; later
 * changes to Radius have no effect.
 */
using UnityEngine;

public class Hole : MonoBehaviour
{
    private CircleCollider2D m_CircleCollider;


    public float Radius = 1;

    void Awake()
    {
        m_CircleCollider = GetComponent<CircleCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void Start()
    {
        transform.localScale = transform.localScale * Radius;        
    }

    private void OnDrawGizmos()
    {
    }
}
