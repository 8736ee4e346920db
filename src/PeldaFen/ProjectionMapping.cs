/*
 * Maps a camera's view onto this object's mesh by storing each vertex's viewport position in the
 * second UV channel. Awake caches the vertices, projects once and primes the nested tracker.
 * Update then reprojects only when the tracker reports that the projector's local transform, field
 * of view or Aspect has changed since its last call.
 */
using UnityEngine;
using System;
namespace PeldaFen
{
    /// <summary>
    /// Качество проекции определяется параметром <code>Aspect</code>.
    /// </summary>
    public class ProjectionMapping : MonoBehaviour
    {

        /// <summary>
        ///  Объект Peldafen, а точнее его текстуру проецирует данный прожектор. 
        /// </summary>
        public Camera Projector;

        /// <summary>
        /// Copied into the projector's aspect on each projection, so editing it triggers a
        /// reprojection in Update.
        /// </summary>
        [Range(0.2f, 3f)]
        public float Aspect = 1;

        /// кэш вершин объекта:
        Vector3[] Vertices;
        private Mesh MyMesh;
        private readonly TransformChangeTracker Tracker = new TransformChangeTracker();

        void Awake()
        {
            // The camera only supplies the projection math here, so it is kept from rendering.
            Projector.enabled = false;
            MyMesh = GetComponent<MeshFilter>().mesh;
            Vertices = MyMesh.vertices;
            ApplyProjection();


            // The result is discarded: this call uses up the tracker's first-call flag and stores
            // the current values, so the first Update skips a redundant projection.
            Tracker.HasProjectorChanged(Projector.transform, Projector.fieldOfView, Aspect);
        }

        private void Update()
        {
            if (Tracker.HasProjectorChanged(Projector.transform, Projector.fieldOfView, Aspect))
                ApplyProjection();
        }

        void ApplyProjection()
        {
            Projector.aspect = Aspect;
            Vector2[] uv2 = new Vector2[Vertices.Length];

            for (int i = 0; i < uv2.Length; ++i)
            {
                // The vertex goes from local to world space, then to viewport space, where the
                // view spans 0 to 1. A vertex at the view's center gets (0.5, 0.5), and depth is
                // dropped by the Vector2 conversion.
                uv2[i] = Projector.WorldToViewportPoint(transform.TransformPoint(Vertices[i]));
            }
            MyMesh.uv2 = uv2;
        }



        /// <summary>
        /// Each ProjectionMapping instance keeps its own stored values.
        /// </summary>
        private class TransformChangeTracker
        {


            /// <summary>Определяет: выполнялся ли уже первый вызов.</summary>
            private Boolean FirstCallDone = false;

            private Vector3 OldPosition = new Vector3();
            private Quaternion OldRotation = new Quaternion();
            private Vector3 OldScale = new Vector3();
            private float OldFov = 0;
            private float OldAspect = 0;

            /// <summary>Определяет: менялась ли позиция камеры с прошлого обновления.</summary>
            /// <param name="trCamera">Определяемая камера</param>
            public bool HasProjectorChanged(Transform trCamera, float fov, float aspect)
            {
                Boolean result = false;
                if (!FirstCallDone)
                {
                    FirstCallDone = true;
                    result = true;
                } // if (!FirstCallDone)
                else
                {
                    // Transform fields are compared only once stored values exist.
                    if (OldPosition != trCamera.localPosition) result = true;                    
                    if (OldRotation != trCamera.localRotation) result = true;
                    if (OldScale    != trCamera.localScale)    result = true;
                } // else (if (!FirstCallDone))

                if (Math.Abs(OldFov - fov) > Mathf.Epsilon) result = true;
                if (Math.Abs(OldAspect - aspect) > Mathf.Epsilon) result = true;

                // Stored whatever the result, so each call compares against the previous one.
                OldPosition = trCamera.localPosition;
                OldRotation = trCamera.localRotation;
                OldScale = trCamera.localScale;
                OldFov = fov;
                OldAspect = aspect;

                return result;
            } // HasProjectorChanged
        }
    }
}
