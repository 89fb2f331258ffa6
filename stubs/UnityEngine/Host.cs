// Stand-in for the Unity engine's player loop, which is not on these machines: the host's part.
// The example program registers the scenes, presses keys and runs frames through this class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float step = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        // Called just before a loaded scene's objects go.
        public static Action unloading;
        internal static string pendingScene;

        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float repeat;
        }

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly HashSet<MonoBehaviour> awake = new HashSet<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static double now;

        public static void Register(string scene, Action build)
        {
            scenes[scene] = build;
        }

        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        /// <summary>
        /// Unlike Unity, every frame advances a fixed 0.02 s scaled by timeScale rather than
        /// measured time, and there is no FixedUpdate or LateUpdate pass.
        /// </summary>
        public static void Frame()
        {
            LoadPending();
            now += step * Time.timeScale;
            Time.time = (float)now;
            Time.deltaTime = step * Time.timeScale;
            Input.down = pressed;
            pressed = new HashSet<KeyCode>();

            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Running(behaviour) && started.Add(behaviour))
                {
                    // A Start declared as IEnumerator is invoked, but its returned iterator is
                    // dropped, so its body never runs; Unity runs such a Start as a coroutine.
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Running(behaviour) && started.Contains(behaviour))
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (Invocation call in invocations.ToList())
            {
                while (invocations.Contains(call) && call.due <= now)
                {
                    if (call.repeat > 0)
                    {
                        call.due += call.repeat;
                    }
                    else
                    {
                        invocations.Remove(call);
                    }
                    Send(call.target, call.method);
                }
            }
            Input.down.Clear();
            LoadPending();
        }

        static void LoadPending()
        {
            if (pendingScene == null)
            {
                return;
            }
            string scene = pendingScene;
            pendingScene = null;
            unloading?.Invoke();
            objects.Clear();
            invocations.Clear();
            awake.Clear();
            started.Clear();
            Debug.Log("scene " + scene);
            scenes[scene]();
        }

        static bool Running(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        // Awake runs once, when a script is on an active object, whether added or switched on.
        internal static void Wake(GameObject gameObject)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (awake.Add(behaviour))
                {
                    // Only Awake is sent here. Unity also sends OnEnable after Awake and on every
                    // re-enabling, and OnDisable on switching off; this stub sends none of these.
                    Send(behaviour, "Awake");
                }
            }
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                Wake(child.gameObject);
            }
        }

        static void Send(MonoBehaviour target, string message)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null)
            {
                Safe(() => method.Invoke(target, null));
            }
        }

        // As in Unity, an exception from a script is printed and the frame goes on.
        public static void Safe(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception error = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Debug.Log(error.GetType().Name + ": " + error.Message);
            }
        }

        internal static void Schedule(MonoBehaviour target, string method, float time, float repeat)
        {
            invocations.Add(new Invocation { target = target, method = method, due = now + time, repeat = repeat });
        }

        internal static void Cancel(MonoBehaviour target, string method)
        {
            invocations.RemoveAll(call => call.target == target && call.method == method);
        }
    }
}
