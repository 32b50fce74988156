// Plain stand-in for the Unity engine (not Unity): 2D boxes, gravity, resting on solid ground and
// trigger messages; the orthographic camera; the wheel collider's two fields.
namespace UnityEngine {
    public class Collider2D : Behaviour {
        public bool isTrigger;

        internal Rigidbody2D attachedRigidbody
        {
            get
            {
                for (var t = transform; t is not null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D body)
                        return body;
                return null;
            }
        }
    }

    public class BoxCollider2D : Collider2D {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal Vector3 min => center - half;
        internal Vector3 max => center + half;
        Vector3 center => transform.position + Vector3.Scale(offset, transform.lossyScale);
        Vector3 half { get { var s = Vector3.Scale(size, transform.lossyScale); return new Vector3(Math.Abs(s.x), Math.Abs(s.y)) * 0.5f; } }

        // x and y only: z is ignored, as in Unity's 2D physics.
        internal bool Overlaps(BoxCollider2D other, bool inY = true) =>
            min.x < other.max.x && other.min.x < max.x && (!inY || min.y < other.max.y && other.min.y < max.y);
    }

    public enum ForceMode2D { Impulse }

    public class Rigidbody2D : Component {
        internal Vector2 velocity;

        /// <summary>
        /// The mode and the mass are ignored, so the force is added straight to the velocity, as if
        /// Unity's impulse acted on a mass of 1.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force;
    }

    public static partial class Engine {
        const float Gravity = -9.81f;
        internal static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        static void StepPhysics()
        {
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(c => c.enabled).ToList();
            var bodies = colliders.ToDictionary(c => c, c => c.attachedRigidbody);
            foreach (var body in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b is not null).ToList())
            {
                var box = body.GetComponent<BoxCollider2D>();
                var bottomBefore = box?.min.y ?? 0;
                body.velocity.y += Gravity * Time.deltaTime;
                body.transform.position += (Vector3)body.velocity * Time.deltaTime;
                // Solid colliders only stop a body that falls onto their top. A body that moves
                // sideways or upward passes through them, unlike in Unity's solver.
                if (box is null || body.velocity.y > 0)
                    continue;
                foreach (var ground in colliders.Where(c => !c.isTrigger && bodies[c] != body && box.Overlaps(c, false)))
                {
                    if (box.min.y < ground.max.y && bottomBefore >= ground.max.y - 1e-4f)
                    {
                        body.transform.position += new Vector3(0, ground.max.y - box.min.y);
                        body.velocity = new Vector2(body.velocity.x, 0);
                    }
                }
            }

            var entering = new List<(BoxCollider2D, BoxCollider2D)>();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    var (bodyA, bodyB) = (bodies[a], bodies[b]);
                    if (!(a.isTrigger || b.isTrigger) || bodyA is null && bodyB is null || bodyA == bodyB || !a.Overlaps(b))
                        continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b)) && !touching.Contains((b, a)))
                        entering.Add((a, b));
                }
            }
            touching.Clear();
            touching.UnionWith(now);
            foreach (var (a, b) in entering)
            {
                // Only OnTriggerEnter2D is sent here; Unity also sends OnTriggerStay2D and
                // OnTriggerExit2D, as well as collision messages.
                a.gameObject.Send("OnTriggerEnter2D", b);
                b.gameObject.Send("OnTriggerEnter2D", a);
            }
        }
    }

    public class Camera : Behaviour {
        public float orthographicSize = 5f;
        public float aspect = 16f / 9f;

        public static Camera main =>
            Engine.objects.Where(o => o.activeInHierarchy && o.CompareTag("MainCamera")).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c is not null && c.enabled);

        // x and y run 0..1 across the view; z is the depth in front of the camera.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var p = position - transform.position;
            return new Vector3(p.x / (2 * orthographicSize * aspect) + 0.5f, p.y / (2 * orthographicSize) + 0.5f, p.z);
        }
    }

    public class WheelCollider : Component {
        public float rpm;
        public float motorTorque;
    }
}
