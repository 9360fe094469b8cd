// Stand-in for the Unity engine's physics (UnityEngine), kept plain: a body is a point that falls
// under gravity, colliders are axis-aligned boxes, a trigger reports entry once and a solid box
// bounces the body back out, slower. Spin is taken and not simulated.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
        internal HashSet<Collider> inside = new HashSet<Collider>();

        /// <summary>
        /// The torque is dropped here, unlike Unity, where an impulse torque changes the body's
        /// angular velocity.
        /// </summary>
        public void AddTorque(float x, float y, float z, ForceMode mode)
        {
        }

        internal override Component Copy(GameObject owner)
        {
            Rigidbody copy = (Rigidbody)base.Copy(owner);
            copy.inside = new HashSet<Collider>();
            return copy;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class Collision
    {
        public Collider collider;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        internal static void Step()
        {
            List<BoxCollider> boxes = Engine.Active<BoxCollider>();
            foreach (Rigidbody body in Engine.Active<Rigidbody>())
            {
                if (body.isKinematic || !body.gameObject.active)
                {
                    continue;
                }
                Vector3 from = body.transform.position;
                body.velocity += gravity * Time.deltaTime;
                Vector3 to = from + body.velocity * Time.deltaTime;
                body.transform.position = to;
                foreach (BoxCollider box in boxes)
                {
                    // A contact lasts until the body is 0.1 clear of the box, so a resting body
                    // enters once.
                    Vector3 c = box.transform.position + box.center, h = box.size / 2f;
                    if (!box.enabled || box.gameObject == body.gameObject || !Within(to - c, h + Vector3.one * 0.1f))
                    {
                        body.inside.Remove(box);
                        continue;
                    }
                    if (!Within(to - c, h))
                    {
                        continue;
                    }
                    bool entered = body.inside.Add(box);
                    if (box.isTrigger)
                    {
                        if (entered) body.gameObject.Send("OnTriggerEnter", box);
                        continue;
                    }
                    Vector3 d = from - c, v = body.velocity * 0.8f;
                    body.velocity = new Vector3(Mathf.Abs(d.x) > h.x ? -v.x / 2f : v.x, Mathf.Abs(d.y) > h.y ? -v.y / 2f : v.y, Mathf.Abs(d.z) > h.z ? -v.z / 2f : v.z);
                    body.transform.position = from;
                    if (entered) body.gameObject.Send("OnCollisionEnter", new Collision { collider = box });
                }
            }
        }

        private static bool Within(Vector3 d, Vector3 h)
        {
            return Mathf.Abs(d.x) <= h.x && Mathf.Abs(d.y) <= h.y && Mathf.Abs(d.z) <= h.z;
        }
    }
}
