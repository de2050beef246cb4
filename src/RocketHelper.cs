/*
 * Turns a curve type into a rocket rotation about the z axis. LINEAR derives it from the direction
 * from the origin to the rocket; CURVE turns the rocket's up a little toward the origin on each
 * call. Rocket uses SetBaseRotation once in Init and GetRotation on every steering step.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Common methods and values for rockets
/// </summary>
public static class RocketHelper
{

    public static List<ECurveType> curveTypes = new List<ECurveType>() {
        ECurveType.LINEAR,
        ECurveType.CURVE,
    };

    public static Quaternion GetRotation(ECurveType _CurveType, Transform _MissileTransform, float _SmoothCurve)
    {
        switch(_CurveType)
        {
            case ECurveType.LINEAR:
                return GetRotationLinear(_MissileTransform);            
            case ECurveType.CURVE:
                return GetRotationCurve(_MissileTransform, _SmoothCurve);    
        }

        // Curve types other than these two get the identity rotation here and no change in
        // SetBaseRotation.
        return Quaternion.identity;
    }

    public static void SetBaseRotation(ECurveType _CurveType, Transform _MissileTransform)
    {
        switch (_CurveType)
        {
            case ECurveType.LINEAR:
                SetBaseRotationLinear(_MissileTransform);                
                break;
            case ECurveType.CURVE:
                SetBaseRotationCurve(_MissileTransform);                
                break;
        }        
    }  

    public static Quaternion GetRotationLinear(Transform _MissileTransform)
    {
        Quaternion rot = Quaternion.LookRotation((_MissileTransform.position - Vector3.zero).normalized, Vector3.forward);
        rot.x = 0; rot.y = 0;
        return rot;
    }

    public static void SetBaseRotationLinear(Transform _MissileTransform)
    {
        _MissileTransform.rotation = GetRotationLinear(_MissileTransform);
    }

    public static Quaternion GetRotationCurve(Transform _MissileTransform, float _SmoothCurve)
    {
        Vector3 localForward = _MissileTransform.transform.up;
        Vector3 centerDiff = -(_MissileTransform.position).normalized;      
        // Lerp moves up toward the inward direction by deltaTime × _SmoothCurve: at 60 fps and a
        // value of 2, about 3.3% of the gap per frame, and all of it once the product reaches 1.
        Vector3 nextDirection = Vector3.Lerp(localForward, centerDiff, Time.deltaTime * _SmoothCurve);
        // The signed angle from world up about z gives a rotation whose up points along
        // nextDirection.
        Quaternion newRotation = Quaternion.Euler(0, 0, Vector3.SignedAngle(Vector3.up, nextDirection, Vector3.forward));
        return newRotation;
    }

    public static void SetBaseRotationCurve(Transform _MissileTransform)
    {
        Vector3 localForward = _MissileTransform.transform.up;
        Vector3 centerDiff = -(_MissileTransform.position).normalized;        
        // Aims up straight at the origin, then offsets it by 15 to 29 whole degrees to a random
        // side.
        _MissileTransform.rotation = Quaternion.Euler(0, 0, Vector3.SignedAngle(Vector3.up, centerDiff, Vector3.forward) + (Random.Range(15,30) * (Random.value > 0.5f ? 1 : -1)));
    }
    
}
