using System.Collections.Generic;
using UnityEngine;

namespace Collider2DOptimization
{
    /// <summary>
    /// Optimizador de figuras geometricas
    /// </summary>
    public static class ShapeOptimizationHelper
    {
        /// <summary>
        /// Reduce los puntos del <see cref="List{UnityEngine.Vector2}"/>
        /// </summary>
        /// <param name="Points">Puntos a optimizar</param>
        /// <param name="Tolerance">Tolerancia de error máximo</param>
        /// <returns>Un <see cref="List{Vector2}"/> optimizado</returns>
        public static List<Vector2> DouglasPeuckerReduction(List<Vector2> Points, double Tolerance)
        {
            // Paths with fewer than three points come back as the same list.
            if (Points == null || Points.Count < 3)
                return Points;

            int firstPoint = 0;
	        int lastPoint = Points.Count - 1;
	        List<int> pointIndexsToKeep = new List<int>();
            
        	// Both endpoints are always kept. The original last index is added before the
        	// duplicate step-back below, so a closing point that repeats the first is kept; the
        	// last distinct point that the step-back ends on is kept too.
        	pointIndexsToKeep.Add(firstPoint);
        	pointIndexsToKeep.Add(lastPoint);

	        // Skips trailing points equal to the first so the split line has two distinct ends.
	        while (Points[firstPoint].Equals(Points[lastPoint]))
            {
			    lastPoint--;
	        }
	        if (lastPoint != Points.Count - 1)
	            pointIndexsToKeep.Add(lastPoint);
        
        	DouglasPeuckerReductionRecursive(Points, firstPoint, lastPoint, Tolerance, ref pointIndexsToKeep);

			List<Vector2> returnPoints = new List<Vector2>();
			
			// Sorting by index restores path order, because indices are added in recursion order.
			pointIndexsToKeep.Sort();
			foreach (int acceptedIndex in pointIndexsToKeep)
			{
				returnPoints.Add(Points[acceptedIndex]);
			}
	       
        	return returnPoints;
        }

        /// <summary>
        /// Optimiza a través del método de Douglas Peucker
        /// </summary>
        private static void DouglasPeuckerReductionRecursive(List<Vector2> points, int firstPoint, int lastPoint, double tolerance, ref List<int> pointIndexsToKeep)
        {
			double maxDistance = 0;
            int indexFarthest = 0;

            // The first point's distance is zero, so the farthest index is always strictly inside
            // the span and never repeats an endpoint.
            for (int index = firstPoint; index < lastPoint; index++)
            {
                double distance = PerpendicularDistance(points[firstPoint], points[lastPoint], points[index]);
                if (distance > maxDistance)
                {
                    maxDistance = distance;
                    indexFarthest = index;
                }
            }

            // A point is kept only if it lies farther than the tolerance from the chord; both
            // halves are then reduced again.
            if (maxDistance > tolerance && indexFarthest != 0)
            {
                pointIndexsToKeep.Add(indexFarthest);

                DouglasPeuckerReductionRecursive(points, firstPoint, indexFarthest, tolerance, ref pointIndexsToKeep);
                DouglasPeuckerReductionRecursive(points, indexFarthest, lastPoint, tolerance, ref pointIndexsToKeep);
            }
        }

        /// <summary>
        /// Calcula la distancia perpendicular a través de la formula de triangulos.
        /// </summary>
        public static double PerpendicularDistance(Vector2 Point1, Vector2 Point2, Vector2 Point)
        {
            // Triangle area from the three corners, with height equal to twice the area over the
            // base; for (0,0), (4,0) and (1,3) the area is 6 and the height is 3.
            double area = System.Math.Abs(0.5f * (Point1.x * Point2.y + Point2.x * Point.y + Point.x * Point1.y - Point2.x * Point1.y - Point.x * Point2.y - Point1.x * Point.y));
            double bottom = System.Math.Sqrt(Mathf.Pow(Point1.x - Point2.x, 2) + System.Math.Pow(Point1.y - Point2.y, 2));
            double height = area / bottom * 2;
            return height;
        }
    }
}
