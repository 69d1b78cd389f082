// Stand-in for Unity's engine: the part that runs the scripts. It holds the scene's objects, runs frames
// (Start, Update, falls, contacts), sends the messages by name, and loads the scenes that the host builds.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string sceneName;
        public static bool quit;
        internal static string requested;

        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        // Every object of the current scene goes, the scene named is built, and its first frame runs.
        public static void LoadScene(string name)
        {
            // This stub builds the scene and runs its first frame within the call; Unity's
            // SceneManager.LoadScene loads it only at the next frame.
            if (!scenes.ContainsKey(name))
            {
                Console.WriteLine("Scene '" + name + "' couldn't be loaded: it is not in the build.");
                return;
            }
            objects.Clear();
            contacts.Clear();
            sceneName = name;
            Console.WriteLine("Scene " + name);
            scenes[name]();
            Frame();
        }

        public static void Frame()
        {
            GameObject[] present = objects.ToArray();
            foreach (MonoBehaviour behaviour in Behaviours(present))
            {
                if (behaviour.gameObject.activeSelf && !behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours(present))
            {
                if (behaviour.gameObject.activeSelf && behaviour.started)
                {
                    Send(behaviour, "Update");
                }
            }
            Contacts();
            Input.EndFrame();
            if (requested != null)
            {
                string name = requested;
                requested = null;
                LoadScene(name);
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours(GameObject[] present)
        {
            foreach (GameObject gameObject in present)
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        yield return behaviour;
                    }
                }
            }
        }

        // Pairs of active boxes that start to meet get OnTriggerEnter2D (either a trigger) or OnCollisionEnter2D;
        // trigger pairs that stop meeting, or lose one side, get OnTriggerExit2D.
        static void Contacts()
        {
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (GameObject gameObject in objects)
            {
                Collider2D collider = gameObject.GetComponent<Collider2D>();
                if (gameObject.activeSelf && collider != null)
                {
                    colliders.Add(collider);
                }
            }
            foreach (Collider2D collider in colliders)
            {
                collider.gameObject.GetComponent<Rigidbody2D>()?.Fall(colliders);
            }
            HashSet<(Collider2D, Collider2D)> meeting = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (colliders[i].Meets(colliders[j]))
                    {
                        meeting.Add((colliders[i], colliders[j]));
                    }
                }
            }
            HashSet<(Collider2D, Collider2D)> before = contacts;
            contacts = meeting;
            foreach ((Collider2D a, Collider2D b) in meeting)
            {
                if (before.Contains((a, b)))
                {
                    continue;
                }
                // Unity sends these messages only when at least one side has a Rigidbody2D; this
                // stub sends them for any two active colliders that meet.
                if (a.isTrigger || b.isTrigger)
                {
                    Both(a, b, "OnTriggerEnter2D");
                }
                else
                {
                    Send(a.gameObject, "OnCollisionEnter2D", new Collision2D());
                    Send(b.gameObject, "OnCollisionEnter2D", new Collision2D());
                }
            }
            // Only trigger pairs get an exit message here; Unity also sends OnCollisionExit2D when
            // two solid colliders part.
            foreach ((Collider2D a, Collider2D b) in before)
            {
                if (!meeting.Contains((a, b)) && (a.isTrigger || b.isTrigger))
                {
                    Both(a, b, "OnTriggerExit2D");
                }
            }
        }

        static void Both(Collider2D a, Collider2D b, string message)
        {
            Send(a.gameObject, message, b);
            Send(b.gameObject, message, a);
        }

        static void Send(GameObject gameObject, string message, object argument)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    Send(behaviour, message, argument);
                }
            }
        }

        // As in Unity, a script's exception is printed and the frame goes on.
        static void Send(MonoBehaviour behaviour, string message, params object[] arguments)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(behaviour, arguments);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + behaviour.GetType().Name + "." + message + ")");
            }
        }
    }
}
