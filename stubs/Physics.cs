// Stand-in for the Unity engine's physics: box-shaped colliders, the character controller, ray and
// sphere queries by layer mask, and layers by name. No forces, no rigid bodies.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        /// <summary>Half the size of the world-aligned box around the object's position.</summary>
        internal virtual Vector3 Extents => new Vector3(0.5f, 0.5f, 0.5f);
        internal virtual Vector3 Center => transform.position;

        internal bool Overlaps(Collider other)
        {
            for (int axis = 0; axis < 3; axis++)
            {
                if (Math.Abs(Center[axis] - other.Center[axis]) > Extents[axis] + other.Extents[axis])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>The distance along a unit direction at which the ray enters the box; a ray starting inside misses.</summary>
        internal bool Hit(Vector3 origin, Vector3 direction, out float distance)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                float min = Center[axis] - Extents[axis], max = Center[axis] + Extents[axis];
                if (Math.Abs(direction[axis]) < 1e-6f)
                {
                    if (origin[axis] < min || origin[axis] > max)
                    {
                        near = float.PositiveInfinity;
                    }
                    continue;
                }
                float t1 = (min - origin[axis]) / direction[axis], t2 = (max - origin[axis]) / direction[axis];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = near;
            return near <= far && near >= 0;
        }

        internal float DistanceTo(Vector3 point)
        {
            float squares = 0;
            for (int axis = 0; axis < 3; axis++)
            {
                float d = Math.Max(0, Math.Abs(point[axis] - Center[axis]) - Extents[axis]);
                squares += d * d;
            }
            return (float)Math.Sqrt(squares);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        internal override Vector3 Extents => size / 2;
        internal override Vector3 Center => transform.position + center;
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        internal override Vector3 Extents => new Vector3(radius, height / 2, radius);

        /// <summary>Moves the object by motion; a disabled controller does not move.</summary>
        public void Move(Vector3 motion)
        {
            if (enabled)
            {
                transform.position += motion;
            }
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider of an active object on a layer in layerMask, within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            Vector3 unit = direction.normalized;
            foreach (Collider collider in Colliders(layerMask))
            {
                if (collider.Hit(origin, unit, out float distance) && distance <= maxDistance
                    && (hitInfo.collider == null || distance < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { collider = collider, distance = distance };
                }
            }
            return hitInfo.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return Colliders(layerMask).Where(c => c.DistanceTo(position) <= radius).ToArray();
        }

        static IEnumerable<Collider> Colliders(int layerMask)
        {
            return Host.Live().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
                .SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled);
        }
    }

    public static class LayerMask
    {
        /// <summary>Unity's built-in layers, then the project's own user layers from 8 up.</summary>
        static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Interactable", "Rod" };

        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(layers, layerName);
        }
    }
}
