// Stand-in for Unity's engine: the 2D physics components and the Animator that Altavex uses, plainly.
using System.Collections.Generic;

namespace UnityEngine
{
    // A box of size world units, centred on the object's position.
    public class Collider2D : Component
    {
        /// <summary>
        /// Unity's Collider2D is abstract and has no size; here it is itself a box.
        /// </summary>
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        internal bool Meets(Collider2D other)
        {
            Vector3 a = transform.position;
            Vector3 b = other.transform.position;
            return System.Math.Abs(a.x - b.x) <= (size.x + other.size.x) / 2 + 0.0001f
                && System.Math.Abs(a.y - b.y) <= (size.y + other.size.y) / 2 + 0.0001f;
        }
    }

    // Falls under gravity and rests on a solid collider that it lands on from above.
    public class Rigidbody2D : Component
    {
        internal float fallSpeed;

        // Only gravity moves the body; it is nought while the body rests.
        public Vector2 velocity
        {
            // This is read-only here, unlike Unity's settable velocity.
            get { return new Vector2(0, -fallSpeed); }
        }

        internal void Fall(List<Collider2D> colliders)
        {
            Collider2D own = gameObject.GetComponent<Collider2D>();
            float bottom = transform.position.y - own.size.y / 2;
            fallSpeed += 9.81f * Time.deltaTime;
            transform.Translate(0, -fallSpeed * Time.deltaTime, 0);
            foreach (Collider2D other in colliders)
            {
                float top = other.transform.position.y + other.size.y / 2;
                if (other != own && !other.isTrigger && own.Meets(other) && bottom >= top - 0.0001f)
                {
                    transform.Translate(0, top - (transform.position.y - own.size.y / 2), 0);
                    fallSpeed = 0;
                }
            }
        }
    }

    public class Collision2D
    {
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            flags[name] = value;
        }

        public bool GetBool(string name)
        {
            return flags.TryGetValue(name, out bool value) && value;
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    // Altavex's menus name this namespace and use none of it.
    internal static class Unused
    {
    }
}
