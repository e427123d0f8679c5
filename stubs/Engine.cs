// Stand-in for the Unity engine's player loop: the scene's objects, frames on game time, Awake, Start,
// Update and coroutines, mouse messages to the nearest collider, and scene loads built by the start.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frame = 0.1f;
        public static float time;
        public static int scene;
        internal static int next = -1;

        /// <summary>
        /// The start program's scene builder, by build index.
        /// </summary>
        public static Action<int> build;
        public static bool quit, mouseHeld;
        public static KeyCode? key;
        public static Texture2D cursor;
        public static readonly List<string> sounds = new List<string>();
        public static readonly List<GameObject> objects = new List<GameObject>();

        internal static readonly List<(GameObject obj, float at)> doomed = new List<(GameObject, float)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static bool loading, wasHeld;
        static GameObject over, pressed;

        /// <summary>
        /// Makes the object a template: the scene never wakes, updates, finds or clicks it.
        /// </summary>
        public static void Prefab(GameObject obj) => obj.asset = true;

        /// <summary>
        /// Ends the current scene and builds scene n; its active components wake once it is built.
        /// </summary>
        public static void Load(int n)
        {
            foreach (GameObject g in objects.ToList())
                Kill(g);
            routines.Clear();
            doomed.Clear();
            next = -1;
            scene = n;
            loading = true;
            build(n);
            loading = false;
            WakeAll();
        }

        public static void Frame()
        {
            time += frame;
            WakeAll();
            foreach (MonoBehaviour c in Live().Where(c => !c.started))
            {
                c.started = true;
                Send(c, "Start");
            }
            Mouse();
            foreach (MonoBehaviour c in Live().Where(c => c.started))
                Send(c, "Update");
            foreach (var r in routines.ToList())
            {
                if (r.owner == null)
                    routines.Remove(r);
                else if (r.at <= time + 0.01f)
                {
                    routines.Remove(r);
                    Safe(() => Step(r.owner, r.routine));
                }
            }
            foreach (var d in doomed.ToList().Where(d => d.at <= time + 0.01f))
            {
                doomed.Remove(d);
                Kill(d.obj);
            }
            if (next >= 0)
                Load(next);
        }

        internal static void WakeAll()
        {
            if (loading)
                return;
            foreach (MonoBehaviour c in Live().Where(c => !c.awake))
            {
                c.awake = true;
                Send(c, "Awake");
            }
        }

        // Runs the coroutine to its next yield and, unless it has ended, waits for what it yields.
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        static List<MonoBehaviour> Live() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        static void Mouse()
        {
            Vector3 p = Input.mousePosition;
            GameObject hit = objects.Where(g => g.activeInHierarchy && g.GetComponent<BoxCollider2D>() is BoxCollider2D box
                    && Math.Abs(p.x - g.transform.position.x) < box.size.x / 2 && Math.Abs(p.y - g.transform.position.y) < box.size.y / 2)
                .OrderBy(g => g.transform.position.z).FirstOrDefault();
            if (hit != over)
            {
                if (over != null)
                    Send(over, "OnMouseExit");
                if (hit != null)
                    Send(hit, "OnMouseEnter");
                over = hit;
            }
            if (mouseHeld && !wasHeld)
            {
                pressed = hit;
                if (hit != null)
                    Send(hit, "OnMouseDown");
            }
            else if (mouseHeld && pressed != null)
                Send(pressed, "OnMouseDrag");
            else if (!mouseHeld && wasHeld && pressed != null)
                Send(pressed, "OnMouseUp");
            wasHeld = mouseHeld;
        }

        static void Send(GameObject g, string message)
        {
            foreach (Component c in g.components.ToList())
                Send(c, message);
        }

        // Messages are found by name, public or private.
        static void Send(Component c, string message)
        {
            MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
                Safe(() => m.Invoke(c, null));
        }

        /// <summary>
        /// As in the engine, an exception in a script is printed and the frame goes on.
        /// </summary>
        public static void Safe(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }

        static void Kill(GameObject g)
        {
            foreach (Transform child in g.transform.children.ToList())
                Kill(child.gameObject);
            g.transform.parent = null;
            g.destroyed = true;
            foreach (Component c in g.components)
                c.destroyed = true;
            objects.Remove(g);
        }
    }
}
