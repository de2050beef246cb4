using UnityEngine;
using DG.Tweening;

/// <summary>
/// Rotation helpers shared by all rockets; the Location and origin are static and shared.
/// </summary>
public class RocketHelper
{
    public static Transform _BaseTransform;
    private static Vector3 _Origin;

    public static void SetBaseRotation(ECurveType _Type, Transform _Transf)
    {
		switch (_Type)
		{
			case ECurveType.LINEAR:

				// Linear rockets turn around 180 degrees and then keep that rotation.
				_Transf.rotation *= Quaternion.Euler(0, 0, 180);

				break;
	
			case ECurveType.CURVE:

				_Origin = Vector3.zero;

				Vector3 position = _Transf.position;

				Vector3 direction = _Origin - position;

				// Curve rockets start facing away from the origin and later turn inward.
				location.SetDirection(-direction.normalized, _Transf);

				break;
		}
    }

    static Location location = new Location();
    public static Quaternion GetRotation(ECurveType _Type, Transform _Transf, float _SmoothCurve)
    {
		Vector3 position = _Transf.position;

		switch( _Type )
		{
            case ECurveType.LINEAR:

                return _Transf.rotation;

            case ECurveType.CURVE:

				Vector3 direction = _Origin - position;

				// The turn step scales with smooth curve and frame time, so a larger value bends
				// harder.
				return location.RotateTowards(-direction.normalized, _Transf, _SmoothCurve * Time.deltaTime);
		}

        return Quaternion.identity;
    }
}
