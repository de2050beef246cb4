/*
 * Base class for objects that blow holes. Awake caches the transform and the IncrementalManager,
 * and Explode hands HoleManager a position and a radius scaled by the current power and planet
 * levels.
 */
using UnityEngine;

public class ExplosiveElement : BaseController {
    protected Transform m_Transform;
    protected IncrementalManager m_IncrementalManager;
    protected GameController m_GameController;
    public float m_RadiusExplosion = 1f;

    protected virtual void Awake() {
        m_Transform = transform;

        m_IncrementalManager = BaseController.MainController.IncrementalManager;
    }

    protected virtual void Explode(Vector3 _Position, bool _WithExplosion = true) {
        // With false the base class registers nothing.
        if (_WithExplosion)
        {
            var radius = CalculateRadius();
            BaseController.MainController.HoleManager.RegisterExplode(_Position, radius);
        }
    }

    protected float CalculateRadius()
    {
        // radius = 2.5 × sqrt(power Value / planet Value) × m_RadiusExplosion; for example power
        // 4, planet 1 and a multiplier of 1 give 5. A planet Value of 0 makes the result infinite
        // or NaN.
        var radius = 2.5f;
        radius *= Mathf.Sqrt(DataManager.Instance.CurrentPowerParam.Value /
                             DataManager.Instance.CurrentPlanetParam.Value) * m_RadiusExplosion;

        return radius;
    }
}
