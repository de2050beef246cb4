using System.Collections.Generic;
using UnityEngine;

namespace Collider2DOptimization
{
    [AddComponentMenu("2D Collider Optimization/ Polygon Collider Optimizer")]
    [RequireComponent(typeof(PolygonCollider2D))]
    public class PolygonColliderOptimizer : MonoBehaviour
    {
        /// <summary>
        /// Variable que almacena el nivel de tolerancia maxima de cada corrección.
        /// <para>Si tienes un objeto grande, utiliza una tolerancia alta.</para>
        /// </summary>
        public double tolerance;

        /// <summary>
        /// Caché del <see cref="UnityEngine.PolygonCollider2D"/> del <see cref="UnityEngine.GameObject"/>.
        /// </summary>
        private PolygonCollider2D coll;

        /// <summary>
        /// Caché de las líneas del polygon collider.
        /// </summary>
        [SerializeField, HideInInspector]
        private List<OriginalPath> originalPaths = new List<OriginalPath>();

        /// <summary>
        /// Unity saves no list of lists, so each original path is wrapped to be saved with the component.
        /// </summary>
        [System.Serializable]
        private class OriginalPath { public List<Vector2> points; }

        /// <summary>
        /// Metodo que optimiza el collider cuando se cambian los valores en el <see cref="Editor.PolygonColliderOptimizerEditor"/>
        /// </summary>
        private void OnValidate()
        {
            // Originals are captured only when coll is unset, and only for paths not saved yet, so a
            // reload keeps them instead of capturing the already reduced paths.
            if (coll == null)
            {
                // Se guarda una copia del poligono original.
				coll = GetComponent<PolygonCollider2D>();
				for (int i = originalPaths.Count; i < coll.pathCount; i++)
				{
                    List<Vector2> path = new List<Vector2>(coll.GetPath(i));
                    originalPaths.Add(new OriginalPath { points = path });
				}
			}

            // Zero or negative tolerance restores the captured paths unchanged.
            if (tolerance <= 0)
            {
                for (int i = 0; i < originalPaths.Count; i++)
                {
                    List<Vector2> path = originalPaths[i].points;
                    coll.SetPath(i, path.ToArray());
                }
                return;
            }

            for (int i = 0; i < originalPaths.Count; i++)
            {

                List<Vector2> path = originalPaths[i].points;
                // Each pass reduces the captured originals, so lowering the tolerance brings
                // points back.
                path = ShapeOptimizationHelper.DouglasPeuckerReduction(path, tolerance);
                coll.SetPath(i, path.ToArray());
            }
        }
    }
}
