/*
 * Draws a wire sphere of diameter localScale.x around the hole. The collider is fetched in Awake,
 * so the sphere draws only in play mode.
 */
using UnityEngine;

public class HoleBehaviour : MonoBehaviour
{
    CircleCollider2D m_CircleCollider;
  

    private void Awake()
    {
        m_CircleCollider = GetComponent<CircleCollider2D>();
        
    }

    private void OnDrawGizmos()
    {
        if( m_CircleCollider != null )
        {
            Gizmos.DrawWireSphere(m_CircleCollider.transform.position, transform.localScale.x/2 );
        }
    }

   

    

    
}
