// Stand-in for the Unity engine, not the engine itself: the components the game's scripts use and a
// physics of axis-aligned boxes (no rotation, no walls that stop a walker; falling lands on top).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Light : Behaviour { }

    public class Canvas : Behaviour { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main => GameObject.all
            .Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>())
            .FirstOrDefault(camera => camera != null && camera.enabled);

        // A square view: (0.5, 0.5) is its centre, straight along forward.
        public Ray ViewportPointToRay(Vector3 position)
        {
            float spread = (float)Math.Tan(fieldOfView * Math.PI / 360) * 2;
            return new Ray(transform.position, transform.forward + transform.right * ((position.x - 0.5f) * spread) + transform.up * ((position.y - 0.5f) * spread));
        }
    }

    // Has no clip: a sound plays from Play until it is stopped.
    public class AudioSource : Behaviour
    {
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = isActiveAndEnabled;

        public void Stop() => isPlaying = false;

        internal override void ActiveChanged(bool active) => isPlaying = active && playOnAwake;
    }

    public class Material
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    // A box of the given size around its transform's position.
    public class Collider : Component
    {
        public bool isTrigger;
        /// <summary>
        /// Unity's Collider has no size of its own; BoxCollider does. Here every collider, a
        /// CharacterController too, is an axis-aligned box of this size that ignores rotation.
        /// </summary>
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 min => transform.position - size * 0.5f;
        internal Vector3 max => transform.position + size * 0.5f;

        internal bool Overlaps(Collider other, bool vertically = true)
        {
            for (int axis = 0; axis < 3; axis++)
            {
                if ((vertically || axis != 1) && (max[axis] <= other.min[axis] || min[axis] >= other.max[axis]))
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Unity's Move returns CollisionFlags and stops at walls. This Move returns nothing and only
    /// stops a downward motion that reaches a solid collider's top.
    /// </summary>
    public class CharacterController : Collider
    {
        const float Skin = 0.001f;
        Vector3 moved;
        int movedInFrame = -1;

        public bool isGrounded { get; private set; }

        // How far this frame's Moves carried it, over deltaTime.
        public Vector3 velocity => moved * (1 / Time.deltaTime);

        // Moves, then lands on top of a solid collider that it came down onto.
        public void Move(Vector3 motion)
        {
            if (movedInFrame != Time.frameCount)
            {
                moved = default;
                movedInFrame = Time.frameCount;
            }
            var start = transform.position;
            float bottomBefore = min.y;
            transform.position = start + motion;
            isGrounded = false;
            foreach (var solid in Physics.Colliders().Where(c => !c.isTrigger && c != this))
            {
                float top = solid.max.y;
                if (Overlaps(solid, false) && min.y <= top + Skin && bottomBefore >= top - Skin)
                {
                    transform.position += new Vector3(0, top - min.y, 0);
                    isGrounded = true;
                }
            }
            moved = moved + transform.position - start;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction * (1 / direction.magnitude);
        }
    }

    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
    }

    public static class Physics
    {
        internal static IEnumerable<Collider> Colliders() =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>());

        // The nearest collider that the ray enters; one that it starts inside is not hit.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.PositiveInfinity;
            foreach (var collider in Colliders())
            {
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                for (int axis = 0; axis < 3 && enter <= exit; axis++)
                {
                    float from = ray.origin[axis], step = ray.direction[axis];
                    if (step == 0)
                    {
                        if (from <= collider.min[axis] || from >= collider.max[axis])
                        {
                            exit = float.NegativeInfinity;
                        }
                        continue;
                    }
                    float a = (collider.min[axis] - from) / step, b = (collider.max[axis] - from) / step;
                    enter = Math.Max(enter, Math.Min(a, b));
                    exit = Math.Min(exit, Math.Max(a, b));
                }
                if (enter > 0 && enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    hitInfo.transform = collider.transform;
                }
            }
            return hitInfo.transform != null;
        }

        public static bool CheckSphere(Vector3 position, float radius, int layerMask)
        {
            return Colliders().Any(c =>
            {
                if ((layerMask & 1 << c.gameObject.layer) == 0)
                {
                    return false;
                }
                var gap = position - new Vector3(
                    Mathf.Clamp(position.x, c.min.x, c.max.x),
                    Mathf.Clamp(position.y, c.min.y, c.max.y),
                    Mathf.Clamp(position.z, c.min.z, c.max.z));
                return gap.magnitude <= radius;
            });
        }
    }
}
