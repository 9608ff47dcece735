// Stands in for the Unity engine's physics (UnityEngine.Collider, SphereCollider, CapsuleCollider,
// Rigidbody, RigidbodyConstraints, Collision, RaycastHit, Physics), kept plain: each collider is a
// sphere at its object's position, bodies move by their velocity with no gravity (a frozen axis
// keeps no velocity), and colliders that start to overlap get OnTriggerEnter or OnCollisionEnter.
using System;
using System.Collections.Generic;
using System.Linq;
using Stubs;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal abstract float Radius { get; }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float Radius => radius;
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        internal override float Radius => radius;
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezePosition = 14,
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public RigidbodyConstraints constraints;

        public void AddForce(Vector3 force) => velocity += force / mass * Time.fixedDeltaTime;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static Collider[] Colliders() =>
            GameObject.Live().SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToArray();

        /// <summary>The nearest collider the ray enters within maxDistance; those holding origin are skipped.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float nearest = maxDistance;
            foreach (Collider c in Colliders())
            {
                Vector3 toCentre = c.transform.position - origin;
                float r = c.Radius, along = Vector3.Dot(toCentre, d), miss = toCentre.sqrMagnitude - along * along;
                if (toCentre.sqrMagnitude <= r * r || miss > r * r) continue;
                float enter = along - MathF.Sqrt(r * r - miss);
                if (enter < 0 || enter > nearest) continue;
                nearest = enter;
                hitInfo = new RaycastHit { point = origin + d * enter, collider = c };
            }
            return hitInfo.collider is not null;
        }

        /// <summary>Moves the bodies, then tells each pair of colliders that has just come to overlap.</summary>
        internal static void Step()
        {
            foreach (Rigidbody body in GameObject.Live().SelectMany(o => o.components.OfType<Rigidbody>()).ToArray())
            {
                if (body.constraints.HasFlag(RigidbodyConstraints.FreezePositionX)) body.velocity.x = 0;
                if (body.constraints.HasFlag(RigidbodyConstraints.FreezePositionY)) body.velocity.y = 0;
                if (body.constraints.HasFlag(RigidbodyConstraints.FreezePositionZ)) body.velocity.z = 0;
                body.transform.position += body.velocity * Time.fixedDeltaTime;
            }
            Collider[] all = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
            {
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject) continue;
                    if (Vector3.Distance(a.transform.position, b.transform.position) > a.Radius + b.Radius) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    // Neither object needs a Rigidbody here; Unity sends these messages only when
                    // at least one of the pair has one.
                    if (a.isTrigger || b.isTrigger)
                    {
                        Host.SendTo(a.gameObject, "OnTriggerEnter", b);
                        Host.SendTo(b.gameObject, "OnTriggerEnter", a);
                    }
                    else
                    {
                        Host.SendTo(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                        Host.SendTo(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                    }
                }
            }
            // Pairs that stop overlapping are dropped with no OnTriggerExit or OnCollisionExit,
            // which Unity would send.
            touching.Clear();
            touching.UnionWith(now);
        }
    }
}
