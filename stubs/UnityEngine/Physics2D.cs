// Stand-in for the Unity engine's 2D physics: bodies move by their velocity each step, every
// collider is a trigger, and overlaps send OnTriggerEnter2D and OnTriggerStay2D. No gravity, no forces.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
    }

    public class Collider2D : Behaviour
    {
    }

    /// <summary>Its radius is not scaled.</summary>
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    /// <summary>Turned with its object; its size is not scaled.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// The direction is ignored here: the hit is the first collider found under the origin
        /// itself, or none. Unity casts along the direction and reports the nearest collider
        /// crossed.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
            new RaycastHit2D { collider = OverlapPointAll(origin).FirstOrDefault() };

        public static Collider2D[] OverlapPointAll(Vector2 point) =>
            Colliders().Where(c => Overlap(c, point, 0f)).ToArray();

        private static List<Collider2D> Colliders() =>
            Engine.SceneComponents().OfType<Collider2D>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToList();

        private static bool HasBody(Component c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
                if (t.GetComponent<Rigidbody2D>() != null)
                    return true;
            return false;
        }

        internal static void Step(float deltaTime)
        {
            foreach (Rigidbody2D body in Engine.SceneComponents().OfType<Rigidbody2D>().Where(b => b.gameObject.activeInHierarchy).ToList())
                body.transform.position += (Vector3)body.velocity * deltaTime;

            List<Collider2D> colliders = Colliders().OrderBy(c => c.transform.position.x - Reach(c)).ToList();
            var touching = new HashSet<(Collider2D, Collider2D)>();
            var pairs = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                Collider2D a = colliders[i];
                float end = a.transform.position.x + Reach(a);
                for (int j = i + 1; j < colliders.Count && colliders[j].transform.position.x - Reach(colliders[j]) <= end; j++)
                {
                    Collider2D b = colliders[j];
                    if (a.gameObject != b.gameObject && (HasBody(a) || HasBody(b)) && Overlap(a, b))
                        pairs.Add(a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a));
                }
            }
            foreach (var pair in pairs)
            {
                string message = contacts.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                touching.Add(pair);
                Tell(pair.Item1, message, pair.Item2);
                Tell(pair.Item2, message, pair.Item1);
            }
            // A pair that stops touching just drops out of contacts, and no OnTriggerExit2D is
            // sent, while Unity sends it.
            contacts = touching;
        }

        private static void Tell(Collider2D to, string message, Collider2D other)
        {
            foreach (MonoBehaviour behaviour in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (!behaviour.destroyed)
                    Engine.Send(behaviour, message, other);
        }

        private static float Reach(Collider2D c) =>
            c is CircleCollider2D circle ? circle.radius : ((BoxCollider2D)c).size.x / 2 + ((BoxCollider2D)c).size.y / 2;

        /// <summary>The point in the collider's own frame, centred and unturned.</summary>
        private static Vector3 Local(Collider2D c, Vector3 point)
        {
            Vector3 local = Transform.Turn(point - c.transform.position, -c.transform.rotation.z);
            local.z = 0;
            return local;
        }

        private static bool Overlap(Collider2D c, Vector3 point, float radius)
        {
            Vector3 local = Local(c, point);
            if (c is CircleCollider2D circle)
                return local.sqrMagnitude <= (circle.radius + radius) * (circle.radius + radius);
            Vector2 half = ((BoxCollider2D)c).size;
            Vector3 nearest = new Vector3(Math.Clamp(local.x, -half.x / 2, half.x / 2), Math.Clamp(local.y, -half.y / 2, half.y / 2));
            return (local - nearest).sqrMagnitude <= radius * radius;
        }

        private static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D circle)
                return Overlap(b, a.transform.position, circle.radius);
            if (b is CircleCollider2D other)
                return Overlap(a, b.transform.position, other.radius);
            return !Separated((BoxCollider2D)a, (BoxCollider2D)b) && !Separated((BoxCollider2D)b, (BoxCollider2D)a);
        }

        /// <summary>Whether b's corners all lie beyond one side of a.</summary>
        private static bool Separated(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3[] corners = new[] { (1, 1), (1, -1), (-1, 1), (-1, -1) }
                .Select(s => Local(a, b.transform.position + Transform.Turn(new Vector3(s.Item1 * b.size.x / 2, s.Item2 * b.size.y / 2), b.transform.rotation.z)))
                .ToArray();
            return corners.All(p => p.x > a.size.x / 2) || corners.All(p => p.x < -a.size.x / 2)
                || corners.All(p => p.y > a.size.y / 2) || corners.All(p => p.y < -a.size.y / 2);
        }
    }
}
