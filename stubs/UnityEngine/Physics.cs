// Stand-in of the game engine (UnityEngine), not the engine: box colliders, rays and the camera's view.
using System;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool isTrigger;

        // The world box around the collider.
        public abstract Bounds bounds { get; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        public override Bounds bounds
        {
            get
            {
                // Scale is left out here and in Raycast below, unlike Unity, where a box's bounds
                // and hits follow the object's lossy scale.
                Quaternion turn = transform.rotation;
                Vector3 half = size * 0.5f;
                Vector3 extents = Vector3.Abs(turn * new Vector3(half.x, 0, 0)) +
                                  Vector3.Abs(turn * new Vector3(0, half.y, 0)) +
                                  Vector3.Abs(turn * new Vector3(0, 0, half.z));
                return new Bounds(transform.position + turn * center, extents * 2);
            }
        }
    }

    public struct RaycastHit
    {
        public float distance;
        public Vector3 normal, point;
        public Collider collider;
    }

    public static class Physics
    {
        // The nearest box that is no trigger, is on a layer in the mask and does not hold the origin.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance,
            int layerMask = ~0)
        {
            // The default mask of all layers also takes in Ignore Raycast, which Unity's default
            // mask leaves out.
            hitInfo = default;
            direction = direction.normalized;
            bool found = false;
            // Only box colliders can be hit in this stub and triggers are always skipped, unlike
            // Unity, which tests every collider kind and by default hits triggers too.
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                if (box.isTrigger || (layerMask & 1 << box.gameObject.layer) == 0) continue;

                // Slabs in the box's own space; the entry stays at 0 when the origin is inside.
                Quaternion inverse = Quaternion.Inverse(box.transform.rotation);
                Vector3 start = inverse * (origin - box.transform.position) - box.center;
                Vector3 way = inverse * direction, half = box.size * 0.5f, normal = default;
                float enter = 0, exit = found ? hitInfo.distance : maxDistance;
                for (int axis = 0; axis < 3; axis++)
                {
                    float low = (-half[axis] - start[axis]) / way[axis], high = (half[axis] - start[axis]) / way[axis];
                    if (float.IsNaN(low) || float.IsNaN(high)) low = high = float.NegativeInfinity;
                    if (Math.Min(low, high) > enter)
                    {
                        enter = Math.Min(low, high);
                        normal = default;
                        normal[axis] = low < high ? -1 : 1;
                    }

                    exit = Math.Min(exit, Math.Max(low, high));
                }

                if (enter == 0 || enter > exit) continue;
                found = true;
                hitInfo = new RaycastHit
                {
                    distance = enter, point = origin + direction * enter, normal = box.transform.rotation * normal,
                    collider = box
                };
            }

            return found;
        }
    }

    public class Camera : Component
    {
        public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;
        public RenderTexture targetTexture;

        public float aspect => (float)Screen.width / Screen.height;
    }

    public static class GeometryUtility
    {
        // Six planes facing into the camera's view.
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Transform view = camera.transform;
            Vector3 from = view.position, forward = view.forward, up = view.up, right = Vector3.Cross(up, forward);
            var vertical = (float)Math.Tan(camera.fieldOfView * Math.PI / 360);
            float horizontal = vertical * camera.aspect;
            return new[]
            {
                new Plane(right + forward * horizontal, from), new Plane(-right + forward * horizontal, from),
                new Plane(up + forward * vertical, from), new Plane(-up + forward * vertical, from),
                new Plane(forward, from + forward * camera.nearClipPlane),
                new Plane(-forward, from + forward * camera.farClipPlane)
            };
        }

        // False when the box lies wholly behind one of the planes.
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds) => planes.All(plane =>
            Vector3.Dot(plane.normal, bounds.center) + plane.distance +
            Vector3.Dot(Vector3.Abs(plane.normal), bounds.extents) >= 0);
    }
}
