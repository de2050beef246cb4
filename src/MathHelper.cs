/*
 * 2D geometry helpers: points on a circle around the origin, and rotations that face a point. The
 * angle is measured from the +Y axis, because sine gives x and cosine gives y.
 */
using UnityEngine;

public static class MathHelper
{
    public static Vector2 RandomPositionOnCircle(float _Radius)
    {
        // Angle is in radians. For example, 0 gives (0, r) and PI/2 gives (r, 0).
        float angle = Random.Range(0f, Mathf.PI * 2);
        return new Vector2(Mathf.Sin(angle) * _Radius, Mathf.Cos(angle) * _Radius);
    }

    public static Quaternion Look2DCenter(Vector3 _Position)
    {
        Quaternion direction = Quaternion.LookRotation((_Position - Vector3.zero).normalized, Vector3.forward);
        // Clearing x and y keeps only the z and w parts, so the rotation stays within the 2D
        // plane.
        direction.x = 0;
        direction.y = 0;
        return direction;
    }

    public static Vector2 SetPostionOnCircleByAngle(float _Angle, float _Radius)
    {
        float angle = _Angle;
        return new Vector2(Mathf.Sin(angle) * _Radius, Mathf.Cos(angle) * _Radius);
    }

    public static Quaternion Look2DPosition(Vector3 _Position, Vector3 _TargetPosition)
    {
        // Uses the direction from the target toward _Position.
        Quaternion direction = Quaternion.LookRotation((_Position - _TargetPosition).normalized, Vector3.forward);
        direction.x = 0;
        direction.y = 0;
        return direction;
    }

}
