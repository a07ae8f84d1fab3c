// Stand-in for the Unity engine's player loop, which the host steps a frame at a time: waking
// scripts, their messages, coroutines, plain physics and level loading. No renderer, no audio device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // The host builds the named level here, setting the fields that the editor would.
        public static Action<string> BuildLevel;

        internal class Routine { public MonoBehaviour owner; public string name; public IEnumerator it; public float resume; public int frame; }
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static string levelToLoad;
        static int frame;
        static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        // One frame: Awake and Start for new scripts, FixedUpdate, physics, Update, coroutines,
        // LateUpdate, then what ends the frame: destroyed objects and the level to load.
        public static void Step(int frames = 1)
        {
            for (int n = 0; n < frames; n++)
            {
                frame++;
                Time.time = frame * Time.deltaTime;
                List<Behaviour> live = Live<Behaviour>();
                // Awake runs at the start of the first frame after the component is added, unlike
                // Unity, which calls it at once for an active object.
                foreach (Behaviour b in live.Where(b => !b.awoken))
                {
                    b.awoken = true;
                    Call(b, "Awake", null);
                }
                foreach (Behaviour b in live.Where(b => !b.started && Runs(b)))
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
                // FixedUpdate runs exactly once per frame here, because the frame time is fixed.
                Send(live, "FixedUpdate");
                Physics();
                Send(live, "Update");
                RunCoroutines();
                Send(live, "LateUpdate");
                Input.pressed = null;
                foreach (Object o in doomed.ToList()) Kill(o);
                doomed.Clear();
                if (levelToLoad != null)
                {
                    foreach (GameObject g in GameObject.all.ToList())
                    {
                        Transform root = g.transform;
                        while (root.parent != null) root = root.parent;
                        if (!root.gameObject.keep) Kill(g);
                    }
                    Application.loadedLevelName = levelToLoad;
                    levelToLoad = null;
                    // The host's builder stands in for loading a scene file.
                    if (BuildLevel != null) BuildLevel(Application.loadedLevelName);
                }
            }
        }

        // An empty scene, time at zero and empty PlayerPrefs.
        public static void Reset()
        {
            foreach (GameObject g in GameObject.all.ToList()) Kill(g);
            routines.Clear();
            doomed.Clear();
            touching.Clear();
            PlayerPrefs.prefs.Clear();
            levelToLoad = null;
            Application.loadedLevelName = "";
            Input.pressed = null;
            QualitySettings.level = 0;
            frame = 0;
            Time.time = 0;
        }

        static bool Runs(Behaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

        static void Send(List<Behaviour> live, string message)
        {
            foreach (Behaviour b in live)
                if (b.started && Runs(b)) Call(b, message, null);
        }

        static void Kill(Object o)
        {
            // Destroyed objects and components get no OnDestroy message, unlike in Unity.
            o.destroyed = true;
            GameObject g = o as GameObject;
            if (ReferenceEquals(g, null))
            {
                ((Component)o).gameObject.components.Remove((Component)o);
                return;
            }
            foreach (Component c in g.components) c.destroyed = true;
            GameObject.all.Remove(g);
            foreach (Transform child in g.transform) Kill(child.gameObject);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            MethodInfo m;
            if (!methods.TryGetValue(type + "." + name, out m))
                methods[type + "." + name] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name);
            return m;
        }

        // A message to a script; as in the engine, an exception is logged and the frame goes on.
        internal static void Call(Component c, string message, object arg)
        {
            MethodInfo m = Method(c.GetType(), message);
            if (m == null) return;
            try
            {
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator it, string name)
        {
            Routine r = new Routine { owner = owner, name = name, it = it };
            routines.Add(r);
            if (!Advance(r)) routines.Remove(r);
        }

        // Runs the routine to its next yield; false once it has ended.
        static bool Advance(Routine r)
        {
            if (!r.it.MoveNext()) return false;
            WaitForSeconds w = r.it.Current as WaitForSeconds;
            r.frame = frame;
            // Any yielded value other than WaitForSeconds resumes on the next frame. This includes
            // a nested coroutine, which Unity would instead wait on to finish.
            r.resume = Time.time + (w == null ? 0 : w.seconds);
            return true;
        }

        static void RunCoroutines()
        {
            foreach (Routine r in routines.ToList())
            {
                if (!routines.Contains(r)) continue;
                if (!r.owner || !r.owner.gameObject.activeInHierarchy)
                    routines.Remove(r);
                else if (r.frame < frame && Time.time >= r.resume - 0.001f)
                {
                    bool running = false;
                    try { running = Advance(r); }
                    catch (Exception e) { Console.Error.WriteLine(e); }
                    if (!running) routines.Remove(r);
                }
            }
        }

        // Bodies that are not kinematic move, with gravity and a floor at y = 0; then colliders whose
        // boxes begin or stop to overlap get their trigger or collision messages. No collision response.
        static void Physics()
        {
            float dt = Time.deltaTime;
            foreach (Rigidbody rb in Live<Rigidbody>().Where(rb => !rb.isKinematic))
            {
                if (rb.useGravity) rb.velocity.y += Rigidbody.gravity * dt;
                rb.velocity = rb.velocity * (1 - Mathf.Clamp01(rb.drag * dt));
                Vector3 p = rb.transform.position + rb.velocity * dt;
                if (p.y < 0)
                {
                    p.y = 0;
                    rb.velocity.y = Mathf.Max(rb.velocity.y, 0);
                }
                rb.transform.position = p;
            }
            List<Collider> cols = Live<Collider>().Where(c => c.enabled).ToList();
            HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                    if (cols[i].gameObject != cols[j].gameObject && (HasBody(cols[i]) || HasBody(cols[j])) && cols[i].Overlaps(cols[j]))
                        now.Add(Tuple.Create(cols[i], cols[j]));
            foreach (Tuple<Collider, Collider> p in now.Where(p => !touching.Contains(p)))
            {
                if (p.Item1.isTrigger || p.Item2.isTrigger)
                    Triggers(p, "OnTriggerEnter");
                else
                {
                    p.Item1.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = p.Item2.gameObject });
                    p.Item2.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = p.Item1.gameObject });
                }
            }
            foreach (Tuple<Collider, Collider> p in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2))
                if (p.Item1.isTrigger || p.Item2.isTrigger)
                    Triggers(p, "OnTriggerExit");
            touching = now;
        }

        // The message goes to the scripts on each collider's object, naming the other collider.
        static void Triggers(Tuple<Collider, Collider> p, string message)
        {
            p.Item1.gameObject.SendMessage(message, p.Item2);
            p.Item2.gameObject.SendMessage(message, p.Item1);
        }

        // The components of type T on active objects.
        internal static List<T> Live<T>() where T : Component
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
        }

        static bool HasBody(Collider c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
                if (t.GetComponent<Rigidbody>()) return true;
            return false;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
