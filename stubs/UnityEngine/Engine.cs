// Stand-in for the Unity player's main loop: holds the one scene and runs its frames
// (Start, FixedUpdate with 2D trigger boxes, Update, coroutines, LateUpdate, delayed destroys).
// Not Unity's code; the start (example/) calls Reset and Step as the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string name;
            public double at;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        internal static readonly List<Action> later = new List<Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        internal static double time;
        static double unsimulated;
        static int frame;

        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>A new start: an empty scene at game time 0, saved data read again from its file.</summary>
        public static void Reset()
        {
            objects.Clear();
            destroys.Clear();
            later.Clear();
            routines.Clear();
            touching.Clear();
            time = unsimulated = 0;
            PlayerPrefs.Load();
            GoogleMobileAds.Api.RewardBasedVideoAd.instance = null;
        }

        public static void Step(float deltaTime)
        {
            frame++;
            time += deltaTime;
            Input.NextFrame();
            Action[] due = later.ToArray();
            later.Clear();
            foreach (Action action in due) action();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started && Runs(behaviour))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            // Unlike Unity, which caps the fixed steps of one frame through Time.maximumDeltaTime,
            // this stub runs every fixed step the elapsed time calls for. So one long step runs
            // many FixedUpdates.
            for (unsimulated += deltaTime; unsimulated > Time.fixedDeltaTime - 1e-6; unsimulated -= Time.fixedDeltaTime)
            {
                Time.deltaTime = Time.fixedDeltaTime;
                SendAll("FixedUpdate");
                Triggers();
            }
            Time.deltaTime = deltaTime;
            SendAll("Update");
            foreach (Routine routine in routines.ToArray())
            {
                if (frame > routine.frame && time >= routine.at - 1e-6 && routines.Contains(routine)) Advance(routine);
            }
            SendAll("LateUpdate");
            foreach ((Object obj, double at) in destroys.ToArray())
            {
                if (at > time + 1e-6) continue;
                destroys.Remove((obj, at));
                if (obj is GameObject gameObject)
                {
                    gameObject.transform.parent?.children.Remove(gameObject.transform);
                    gameObject.ForEachInHierarchy(each =>
                    {
                        each.destroyed = true;
                        objects.Remove(each);
                        StopCoroutines(each);
                    });
                }
                else if (obj is Component component)
                {
                    component.gameObject.components.Remove(component);
                }
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body, string name = null)
        {
            Routine routine = new Routine { owner = owner, body = body, name = name };
            routines.Add(routine);
            Advance(routine);
        }

        internal static void StopCoroutines(MonoBehaviour owner) => routines.RemoveAll(routine => routine.owner == owner);

        internal static void StopCoroutines(MonoBehaviour owner, string name) => routines.RemoveAll(routine => routine.owner == owner && routine.name == name);

        internal static void StopCoroutines(GameObject gameObject) => routines.RemoveAll(routine => routine.owner.gameObject == gameObject);

        static void Advance(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frame;
            routine.at = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in objects)
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is MonoBehaviour behaviour) behaviours.Add(behaviour);
                }
            }
            return behaviours;
        }

        static bool Runs(Behaviour behaviour) => behaviour.enabled && behaviour.gameObject.inScene && behaviour.gameObject.activeInHierarchy;

        static void SendAll(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started && Runs(behaviour)) Send(behaviour, message);
            }
        }

        static void Send(MonoBehaviour behaviour, string message, params object[] arguments)
        {
            Type type = behaviour.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
            {
                Type[] types = arguments.Length == 0 ? Type.EmptyTypes : new[] { typeof(Collider2D) };
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null);
                methods[(type, message)] = method;
            }
            try
            {
                method?.Invoke(behaviour, arguments);
            }
            catch (TargetInvocationException exception)
            {
                // Unlike Unity, which logs an exception thrown by a message and goes on with the
                // frame, this stub rethrows it and leaves the rest of Step undone.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
            }
        }

        /// <summary>OnTriggerEnter2D on both objects when two enabled boxes begin to overlap.</summary>
        static void Triggers()
        {
            List<BoxCollider2D> boxes = new List<BoxCollider2D>();
            foreach (GameObject gameObject in objects)
            {
                BoxCollider2D box = gameObject.GetComponent<BoxCollider2D>();
                if (box != null && Runs(box)) boxes.Add(box);
            }
            HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    // Unlike Unity, which needs a Rigidbody2D on one of the two objects and also
                    // sends OnTriggerStay2D and OnTriggerExit2D, this stub pairs any two enabled
                    // boxes, one per object, and sends only the enter message.
                    if (boxes[i].Overlaps(boxes[j])) now.Add((boxes[i], boxes[j]));
                }
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in now)
            {
                if (touching.Contains((a, b)) || !Runs(a) || !Runs(b)) continue;
                foreach (Component component in a.gameObject.components.ToArray())
                {
                    if (component is MonoBehaviour behaviour && behaviour.enabled) Send(behaviour, "OnTriggerEnter2D", b);
                }
                foreach (Component component in b.gameObject.components.ToArray())
                {
                    if (component is MonoBehaviour behaviour && behaviour.enabled) Send(behaviour, "OnTriggerEnter2D", a);
                }
            }
            touching = now;
        }
    }
}
