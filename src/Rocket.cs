/*
 * Flies a rocket frame by frame and resolves what it meets. Move advances m_PosBuffer by the
 * previous frame's velocity and then recomputes it along transform.up. CheckCollisions steers and
 * tests the step from the current position to that buffer before Update writes it back. Planet
 * hits go through the virtual OnHitPlanet, which subclasses override, and Explode removes the
 * trail and destroys the rocket.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rocket : ExplosiveElement
{
    Rigidbody2D _rigidbody2D;
    protected Vector2 m_PosBuffer;
    /// <summary>
    /// Init stores Vector3.forward * m_Speed here, and the Vector2 conversion drops z, so the first
    /// Move adds nothing and travel starts one frame later.
    /// </summary>
    private Vector2 m_MovingBuffer;

    // Customizes        
    public float m_SpeedModifier = 1f;
    /// <summary>
    /// When true, Init sets the start rotation and CheckCollisions steers the rocket toward the
    /// origin.
    /// </summary>
    public bool m_FocusCenter = true;
    public ECurveType e_CurveType;
    /// <summary>
    /// Allows the one-time switch, 3 s after Init, into the phase that eases m_SmoothCurve to 2.
    /// </summary>
    public bool m_AllowForceRotation = true;

    // Dynamic rocket
    public float m_SmoothCurve = 1f;

    // Rot. Reg
    bool m_RotReg = false;
    float m_RotRegBase;
    float m_RotRegTime;
    protected float m_Speed = 200f;
    private float m_Gravity = 2.25f;
    private float m_SpeedManager = 1.5f;      
    
    // Internal status
    protected bool m_InHole;
    protected bool m_CanMove;
    protected bool m_Slow;
    protected bool m_CanRotate = true;
    /// <summary>
    /// While false the rocket still moves but neither steers nor tests collisions, since steering
    /// happens inside CheckCollisions.
    /// </summary>
    protected bool m_CheckCollisions;
    protected Vector2 m_HoleEntry;
    protected Vector2 m_Direction;
    bool Alive = true;
    Planet PlanetTarget ;

    // ** PARAMTER ** //
    protected int m_HoleLayer;
    protected int m_UndestructibleLayer;
    protected int m_EarthAndHoleMask;
    protected int m_EarthAndUndestructibleMask;
    protected int m_EarthLayer;
    protected int m_HoleMask;
    protected int m_SlowMask;
    protected int m_BasicMask;
    protected int m_EffectsMask;
    protected int m_UndestructibleMask;
    
    public GameObject m_ExplosiveAnim;
    public GameObject m_TrailParticles;

    protected float MaxTimeAlive;
    private float CurrentTimeAlive;
    
    /// <summary>
    /// base.Awake runs first because Init reads m_Transform, which this class never assigns.
    /// </summary>
    protected override void Awake()
    {          
        base.Awake();

        Init();
    }

    protected virtual void Start()
    {
                      
    }

    protected virtual void Update()
    {        
        if (m_CanMove)
        {
            Move();

            if (m_CheckCollisions)
                CheckCollisions();

            m_Transform.position = m_PosBuffer;

            // Three seconds after Init, easing takes over, and nothing in Update clears m_RotReg
            // again.
            if (m_AllowForceRotation && !m_RotReg && (Time.time - m_RotRegTime) > 3f)
            {
                m_RotReg = true;

                m_RotRegBase = m_SmoothCurve;
                m_RotRegTime = Time.time;
            }

            if (m_RotReg)
            {
                // Over one second m_SmoothCurve slides from its base to 2; from 3.5, half a second
                // in gives 2.75.
                float a = Mathf.Clamp01((Time.time - m_RotRegTime) / 1f);

                m_SmoothCurve = Mathf.Lerp(m_RotRegBase, 2f, a);
            }
            else
            {
                // Growth stops at 4; returning here also skips the lifetime check below for that
                // frame.
                if (m_SmoothCurve >= 4)
                    return;

                // Grows each second by the gravity multiplier over the level, so 2 over level 4
                // adds 0.5; level 0 would divide by zero.
                m_SmoothCurve +=(  m_IncrementalManager.GetGravityMultiplier() / (DataManager.Instance.SavegameData.CurrentLevel ) * Time.deltaTime );

            }
        }

        if( MaxTimeAlive > 0f )
        {
            if(CurrentTimeAlive >= MaxTimeAlive)
            {
                Destroy(this.gameObject);
            }

            CurrentTimeAlive += Time.deltaTime;
        }

    }

    private void FixedUpdate()
    {
      

    }

    public void Init()
    {
        CurrentTimeAlive = 0f;

        if (m_FocusCenter)
        {
            
            // Uses the inspector value of e_CurveType, because Init forces CURVE only further
            // down.
            SetBaseRotation();

        }

        m_PosBuffer = m_Transform.position;

        m_RotReg = false;
        m_RotRegTime = Time.time;
        m_MovingBuffer = (Vector3.forward) * m_Speed;
        m_HoleLayer = LayerMask.NameToLayer("Hole");
        m_EarthLayer = LayerMask.NameToLayer("Planet");
        m_BasicMask = LayerMask.GetMask("Planet", "Hole", "Undestructible");
        m_EarthAndHoleMask = LayerMask.GetMask("Planet", "Hole", "Undestructible");
        m_EarthAndUndestructibleMask = LayerMask.GetMask("Planet", "Undestructible");
        m_EffectsMask = LayerMask.GetMask("Undestructible", "Slow");
        m_HoleMask = LayerMask.GetMask("Hole");
        m_UndestructibleLayer = LayerMask.NameToLayer("Undestructible");
        m_SlowMask = LayerMask.GetMask("Slow");
        m_UndestructibleMask = LayerMask.GetMask("Undestructible");
        m_CanMove = true;
        m_CheckCollisions = true;
        e_CurveType = ECurveType.CURVE;
    
        m_InHole = false;

        m_HoleEntry = Vector2.zero;
    }
    /// <summary>
    /// Moves by the velocity computed last frame, then recomputes it, so a turn shows in position
    /// one frame late. Speed is 12 × m_SpeedModifier × 1.3^(GameSpeedBoost − 1) × speed multiplier
    /// / 3: 4 units per second when all are 1, 5.2 with a boost of 2.
    /// </summary>
    protected void Move()
    {
        m_PosBuffer += m_MovingBuffer * Time.deltaTime;
        m_MovingBuffer = m_Transform.up * 12f * m_SpeedModifier *Mathf.Pow(1.3f,(BaseController.MainController.GameController.GameSpeedBoost-1))*m_IncrementalManager.GetSpeedMultiplier()/3;
    }

    

    /// <summary>
    /// Undestructible ground at the next point is handled first and ends the check. Otherwise the
    /// method sets the slow flag and steers, then either tracks a rocket inside a hole or casts the
    /// step from the current position to the buffer.
    /// </summary>
    protected void CheckCollisions()
    {   
        Collider2D c1 = Physics2D.OverlapPoint(m_PosBuffer, m_SlowMask);      
        Collider2D c5 = Physics2D.OverlapPoint(m_PosBuffer, m_UndestructibleMask);

        if(c5 != null)
        {
            CheckLayers(c5.transform.gameObject, m_PosBuffer);
            return;
        }
        if ( c1 != null )
            m_Slow = true;
        else
            m_Slow = false;


        if (m_FocusCenter && m_CanRotate )
            m_Transform.rotation = RocketHelper.GetRotation(e_CurveType, m_Transform, m_SmoothCurve);


        if (m_InHole)
        {
            m_Direction = (m_HoleEntry - m_PosBuffer);
            
            RaycastHit2D hit = Physics2D.Raycast(m_PosBuffer, m_Direction.normalized, m_Direction.magnitude, m_HoleMask);

            // A ray starting inside a hole collider hits at its own start, so a squared distance
            // near zero means the rocket is still in the hole. A larger one means it has left, and
            // the hit is the hole edge it crossed.
            if (hit.transform != null)
            {
                var distance = ((hit.point) - m_PosBuffer).sqrMagnitude;

                if (distance > 1e-5f)
                {
                    Collider2D c = Physics2D.OverlapPoint(m_PosBuffer, m_EarthAndUndestructibleMask);

                    // The rocket has left the hole into planet or undestructible ground, so the
                    // impact is placed on the hole edge rather than at the rocket's point.
                    if (c != null)
                    {
                        if (CheckLayers(c.transform.gameObject, hit.point))
                            return;
                        OnHitPlanet(hit.point);
                        return;
                    }
                    m_InHole = false;
                }
            }
        }
        else
        {            
            Vector2 direction = (m_PosBuffer - (Vector2)m_Transform.position);
            RaycastHit2D hit = Physics2D.Raycast(m_Transform.position,
                                                    direction.normalized, direction.magnitude, m_EarthAndHoleMask);

            if (hit.transform != null)
            {
                GameObject obj = hit.transform.gameObject;

                if (hit.transform != null)
                {
                    if (CheckLayers(hit.transform.gameObject, hit.point))

                        return;
                    else if (hit.transform.gameObject.layer == m_HoleLayer)
                    {
                        m_InHole = true;

                        m_HoleEntry = hit.point;
                    }
                    else if (hit.transform.gameObject.layer == m_EarthLayer)
                    {
                        OnHitPlanet(hit.point);
                        return;
                    }
                }              

                if (((1 << obj.gameObject.layer) & m_EffectsMask) != 0)
                {
                    if (!m_InHole)
                        if (!CheckLayers(obj, hit.point, true))
                            return;
                }
                
            }
        }
    }
    /// <summary>
    /// Returns true and explodes without a crater when the object is on the Undestructible layer,
    /// flashing any DefenComponent on it; other layers return false.
    /// </summary>
    private bool CheckLayers(GameObject hitBox, Vector2 _Point, bool _CanExplode = false)
    {
        GameObject obj = hitBox.transform.gameObject;

        if (obj.layer == m_UndestructibleLayer)
        {
            Explode(_Point, false);
            if(obj.GetComponent<DefenComponent>() != null)
            {
                obj.GetComponent<DefenComponent>().FlashEff();
            }
            return true;
        }

        return false;
    }

    protected virtual void SetBaseRotation()
    {        
        RocketHelper.SetBaseRotation(e_CurveType, m_Transform);
    }

    protected virtual void OnHitPlanet(Vector3 _Position)
    {
            Explode(_Position);
       
    }

    /// <summary>
    /// With _WithExplosion false, only the trail is detached and the rocket destroyed; true also
    /// runs the base explosion and the blast animation.
    /// </summary>
    protected override void Explode(Vector3 _Position, bool _WithExplosion = true)
    {
        if (_WithExplosion)
        {
            
            base.Explode(_Position, _WithExplosion);
            
            TriggerExplosionAnim(_Position);
        }
;
        RemoveTrail();        
        
        Destroy(this.gameObject);        
    }

    protected virtual void TriggerExplosionAnim(Vector2 _Pos)
    {    
        if (m_ExplosiveAnim == null)
            return;
    
        GameObject explosion = Instantiate(m_ExplosiveAnim, _Pos, transform.rotation ) ;      
        explosion.transform.SetParent(BaseController.MainController.GameController.ExplosiveGroup.transform);

        // Scale is 0.06 × radius / 1.5, so a radius of 3 gives 0.12.
        float _Factor = CalculateRadius() / 1.5f;
        Vector3 scale = new Vector3(0.06f, 0.06f, 1) * _Factor;
        explosion.transform.localScale = scale;
    }

    IEnumerator CleanExplode(GameObject ex, float duration)
    {
        yield return new WaitForSeconds(duration);
        Destroy(ex);
    }

    /// <summary>
    /// Moves the trail under RocketTrails so it outlives the rocket, shrinks it and destroys it 0.2
    /// s later.
    /// </summary>
    protected void RemoveTrail()
    {
        if(m_TrailParticles != null)
        {
            m_TrailParticles.transform.SetParent(BaseController.MainController.GameController.RocketTrails.transform);
            Destroy(m_TrailParticles ,0.2f );
            m_TrailParticles.transform.localScale = new Vector3(0.01f, 0.01f, 0.1f);
        }
    }
}
