// Stand-in for the Unity engine's player loop and Time: one call runs one frame of the scene.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float deltaTime { get; internal set; }
        public static float time => (float)now;
    }

    public static class EngineLoop
    {
        internal static int frameCount;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// Empties the scene, as loading a new one does.
        /// </summary>
        public static void Reset()
        {
            GameObject.All.Clear();
            touching.Clear();
            Time.now = 0;
            Time.deltaTime = 0;
        }

        /// <summary>
        /// One frame: Start, Update, coroutines, then trigger contacts.
        /// </summary>
        public static void Step(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.now += deltaTime;
            var behaviours = new List<MonoBehaviour>();
            foreach (GameObject g in GameObject.All.ToArray())
            {
                if (g.activeInHierarchy)
                    behaviours.AddRange(g.Behaviours());
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.enabled && !b.started && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    b.Send("Start");
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.enabled && b.started && b.gameObject.activeInHierarchy)
                    b.Send("Update");
            }
            foreach (MonoBehaviour b in behaviours)
            {
                foreach (Coroutine c in b.coroutines.ToArray())
                {
                    if (c.Ready)
                        c.Step();
                }
            }
            // Contacts come after Update and coroutines in this stub, while Unity delivers trigger
            // callbacks in its physics step, before Update.
            DeliverContacts();
        }

        static bool Live(Collider2D c) => c.enabled && c.gameObject.activeInHierarchy;

        /// <summary>
        /// OnTriggerEnter2D on both objects for each pair of colliders that began to overlap.
        /// </summary>
        static void DeliverContacts()
        {
            var colliders = new List<Collider2D>();
            foreach (GameObject g in GameObject.All)
            {
                // Only one collider per object takes part in this stub, whereas Unity checks every
                // collider on it.
                Collider2D c = g.GetComponent<Collider2D>();
                if (c != null && Live(c))
                    colliders.Add(c);
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Any two colliders count here once the boxes around their points overlap,
                    // while Unity tests the polygon shapes and needs a Rigidbody2D on one side.
                    if (!Live(a) || !Live(b) || !a.Overlaps(b))
                        continue;
                    if (!touching.Contains((a, b)))
                    {
                        foreach (MonoBehaviour behaviour in a.gameObject.Behaviours())
                            behaviour.Send("OnTriggerEnter2D", b);
                        if (Live(a) && Live(b))
                            foreach (MonoBehaviour behaviour in b.gameObject.Behaviours())
                                behaviour.Send("OnTriggerEnter2D", a);
                    }
                    // A contact that a handler ended by switching a side off starts again later.
                    if (Live(a) && Live(b))
                        now.Add((a, b));
                }
            }
            touching = now;
        }
    }
}
