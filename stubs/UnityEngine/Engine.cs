/*
 * A plain stand-in for the Unity engine's player loop (Unity can't run here). A host registers a
 * builder for each scene and drives frames with a real-time step; each frame runs Start, Update,
 * coroutines, movement, triggers, destroys and a pending scene load, and prints a line for what a
 * player would see or hear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly Dictionary<string, object> Prefs = new Dictionary<string, object>();
        // The touches of the next frame only.
        public static Touch[] Touches = new Touch[0];
        public static bool HasQuit;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> doomed = new List<GameObject>();
        internal static string level = "", nextLevel;
        internal static AsyncOperation loading;
        internal static int frame;
        internal static float realtime, time, sinceLoad, deltaTime, step, timeScale = 1f;
        static List<Routine> routines = new List<Routine>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static bool building;

        // Forgets every object, setting and clock, as a new start of the game.
        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            touching.Clear();
            Prefs.Clear();
            Touches = new Touch[0];
            HasQuit = false;
            level = "";
            nextLevel = null;
            loading = null;
            frame = 0;
            realtime = time = sinceLoad = deltaTime = step = 0f;
            timeScale = 1f;
        }

        public static List<GameObject> ActiveObjects()
        {
            return objects.FindAll(o => o.activeInHierarchy);
        }

        public static GameObject Find(string name)
        {
            return objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        public static void Frame(float step)
        {
            frame++;
            Engine.step = step;
            realtime += step;
            deltaTime = step * timeScale;
            time += deltaTime;
            sinceLoad += deltaTime;
            // The loop never calls Awake, OnEnable, FixedUpdate or LateUpdate, all of which Unity
            // also calls.
            MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour script in scripts)
                if (!script.started && Live(script))
                {
                    script.started = true;
                    if (Call(script, "Start") is IEnumerator routine) script.StartCoroutine(routine);
                }
            foreach (MonoBehaviour script in scripts)
                if (Live(script)) Call(script, "Update");
            foreach (Routine routine in routines.ToArray())
                if (routine.owner.gameObject.destroyed) routines.Remove(routine);
                else if (routine.Ready()) routine.Step();
            // Movement and triggers come after Update and coroutines here, whereas Unity runs
            // physics and its trigger messages before Update.
            Move();
            foreach (GameObject o in doomed.ToArray())
                if (!o.destroyed) Remove(o, true);
            doomed.Clear();
            Touches = new Touch[0];
            if (nextLevel != null) Load();
        }

        static bool Live(MonoBehaviour script)
        {
            return !script.gameObject.destroyed && script.gameObject.activeInHierarchy;
        }

        // Moves each body by its velocity, then reports boxes that begin to overlap to both sides.
        static void Move()
        {
            var boxes = new List<Collider2D>();
            foreach (GameObject o in ActiveObjects())
            {
                Rigidbody2D body = o.GetComponent<Rigidbody2D>();
                if (body != null) o.transform.position += (Vector3)body.velocity * deltaTime;
                Collider2D box = o.GetComponent<Collider2D>();
                if (box != null) boxes.Add(box);
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            // Only OnTriggerEnter2D is sent, for any two colliders with or without a Rigidbody2D.
            // Unity also sends OnTriggerStay2D and OnTriggerExit2D, and it needs a Rigidbody2D on
            // at least one side.
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].Overlaps(boxes[j]) && now.Add((boxes[i], boxes[j])) && !touching.Contains((boxes[i], boxes[j])))
                    {
                        boxes[i].gameObject.SendMessage("OnTriggerEnter2D", boxes[j]);
                        boxes[j].gameObject.SendMessage("OnTriggerEnter2D", boxes[i]);
                    }
            touching = now;
        }

        static void Remove(GameObject gone, bool say)
        {
            foreach (GameObject o in gone.Tree())
            {
                o.destroyed = true;
                objects.Remove(o);
                // OnDestroy reaches only scripts whose Start has run here. Unity calls it for each
                // script on an object that was ever active, whether started or not.
                foreach (Component part in o.components)
                    if (part is MonoBehaviour script && script.started) Call(script, "OnDestroy");
            }
            if (say) Say("destroyed " + gone.name);
        }

        static void Load()
        {
            string name = nextLevel;
            nextLevel = null;
            foreach (GameObject o in objects.ToArray())
                if (o.transform.parent == null && !o.keep && !o.destroyed) Remove(o, false);
            level = name;
            sinceLoad = 0f;
            building = true;
            Scenes[name]();
            building = false;
            Say("scene loaded: " + name);
            if (loading != null) loading.isDone = true;
            loading = null;
        }

        internal static void Say(string line)
        {
            if (!building) Console.WriteLine(line);
        }

        // Calls a message, public or private, as the engine does; an exception is logged and play goes on.
        internal static object Call(MonoBehaviour script, string method, object value = null)
        {
            MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found == null) return null;
            try
            {
                return found.Invoke(script, found.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("exception in " + script.GetType().Name + "." + method + ": " + e.InnerException.Message);
                return null;
            }
        }

        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            routine.Step();
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            object wait;
            float since;
            int yieldFrame;

            // null waits a frame, WaitForSeconds waits scaled time, an AsyncOperation its load.
            public bool Ready()
            {
                if (wait is WaitForSeconds seconds) return time >= since + seconds.seconds;
                if (wait is AsyncOperation operation) return operation.isDone;
                return frame > yieldFrame;
            }

            public void Step()
            {
                bool more;
                try
                {
                    more = body.MoveNext();
                }
                catch (Exception e)
                {
                    Console.WriteLine("exception in " + owner.GetType().Name + " coroutine: " + e.Message);
                    more = false;
                }
                if (!more)
                {
                    routines.Remove(this);
                    return;
                }
                wait = body.Current;
                since = time;
                yieldFrame = frame;
            }
        }
    }
}
