// Stand-in for Unity's physics (UnityEngine): rigidbodies moved by velocity, force and gravity,
// box and capsule trigger colliders in the x-y plane, OnTriggerEnter and OverlapSphere.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public bool useGravity;
        public float drag;
        Vector3 force;

        public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }

        /// <summary>Mass 1: an impulse adds to the velocity, a force acts over the next step.</summary>
        public void AddForce(Vector3 f, ForceMode mode)
        {
            if (mode == ForceMode.Impulse) velocity = velocity + f;
            else force = force + f;
        }

        internal void Step(float dt)
        {
            if (isKinematic) { force = Vector3.zero; return; }
            if (useGravity) velocity.y -= 9.81f * dt;
            velocity = (velocity + force * dt) * System.Math.Max(0f, 1f - drag * dt);
            force = Vector3.zero;
            transform.position = transform.position + velocity * dt;
        }
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>()) return t.GetComponent<Rigidbody>();
                return null;
            }
        }

        /// <summary>Half the world width and height.</summary>
        internal abstract Vector3 Half();

        internal bool Live { get { return enabled && gameObject.activeInHierarchy; } }

        internal float Gap(Vector3 p, Vector3 half)
        {
            Vector3 c = transform.position, h = Half();
            float dx = System.Math.Max(0f, System.Math.Abs(p.x - c.x) - h.x - half.x);
            float dy = System.Math.Max(0f, System.Math.Abs(p.y - c.y) - h.y - half.y);
            return (float)System.Math.Sqrt(dx * dx + dy * dy);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 Half() { return Vector3.Scale(size, transform.lossyScale) * 0.5f; }
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        /// <summary>
        /// A capsule counts as a square of its radius with no height here, unlike Unity, whose
        /// capsule height sets its length.
        /// </summary>
        internal override Vector3 Half() { return transform.lossyScale * radius; }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Colliders().FindAll(c => c.Gap(position, Vector3.zero) <= radius).ToArray();
        }

        static List<Collider> Colliders()
        {
            List<Collider> list = new List<Collider>();
            foreach (GameObject g in GameObject.all)
                foreach (Component c in g.components)
                    if (c is Collider && ((Collider)c).Live) list.Add((Collider)c);
            return list;
        }

        /// <summary>Moves the bodies, then sends OnTriggerEnter to both sides of each new overlap.</summary>
        internal static void Step(float dt)
        {
            foreach (GameObject g in GameObject.all.ToArray())
                if (g.activeInHierarchy && g.rigidbody) g.rigidbody.Step(dt);
            List<Collider> list = Colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < list.Count; i++)
                for (int j = i + 1; j < list.Count; j++)
                {
                    Collider a = list[i], b = list[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    // Any pair with a body on one side counts as a trigger contact here, whereas
                    // Unity also needs isTrigger set on one of the colliders.
                    if ((!ra && !rb) || ra == rb || a.Gap(b.transform.position, b.Half()) > 0) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    a.gameObject.Broadcast("OnTriggerEnter", b);
                    b.gameObject.Broadcast("OnTriggerEnter", a);
                }
            touching = now;
        }
    }
}
