// Stand-in for the Unity engine's host side: the scene, the frame loop (Start, Update, triggers,
// coroutines, end-of-frame destroys), scene loading and the log that takes the place of the
// renderer and the speaker. The example and the tests drive the game through this class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Seconds of one frame at Time.timeScale 1.</summary>
        public const float Step = 0.02f;
        /// <summary>What was played, shown, printed and sent to the phone's activity, in order.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>Where PlayerPrefs keeps its values.</summary>
        public static string PrefsFile = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>Registers the code that builds a scene's objects for SceneManager.LoadScene.</summary>
        public static void Scene(string name, Action build)
        {
            builders[name] = build;
        }

        /// <summary>An asset to Instantiate from: the frame loop, Find and the ray never see it.</summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name) { isPrefab = true };
        }

        /// <summary>Presses a key: Input.GetKeyDown sees it during the next frame.</summary>
        public static void Press(KeyCode key)
        {
            keysPressed.Add(key);
        }

        /// <summary>The engine calling a method by name on every behaviour of an object, as an animation event does.</summary>
        public static void Event(GameObject target, string method)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
            {
                Call(behaviour, method);
            }
        }

        public static void Frame(int count = 1)
        {
            for (int n = 0; n < count; n++)
            {
                Time.time += Time.deltaTime;
                keysDown.UnionWith(keysPressed);
                keysPressed.Clear();
                List<Behaviour> behaviours = Live().SelectMany(g => g.components.OfType<Behaviour>()).ToList();
                foreach (Behaviour behaviour in behaviours.Where(b => Runs(b) && !b.started))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                foreach (Behaviour behaviour in behaviours.Where(Runs))
                {
                    Call(behaviour, "Update");
                }
                Triggers();
                foreach (Coroutine coroutine in coroutines.ToList())
                {
                    GameObject owner = coroutine.owner.gameObject;
                    if (owner.destroyed || !owner.activeInHierarchy)
                    {
                        coroutines.Remove(coroutine);
                    }
                    else if (Time.time >= coroutine.resumeAt && coroutines.Contains(coroutine))
                    {
                        Resume(coroutine);
                    }
                }
                foreach (Object obj in destroyQueue.ToList())
                {
                    Remove(obj);
                }
                destroyQueue.Clear();
                keysDown.Clear();
            }
        }

        internal static IEnumerable<GameObject> Live()
        {
            return scene.Where(g => !g.root.isPrefab).ToList();
        }

        internal static void Write(string line)
        {
            Log.Add(line);
        }

        internal static void Load(string name)
        {
            // The scene is swapped at once, not in the next frame as in Unity, and a name with no
            // registered builder leaves an empty scene where Unity reports an error.
            Write("LoadScene(" + name + ")");
            foreach (GameObject obj in scene)
            {
                obj.destroyed = true;
            }
            scene.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            touching.Clear();
            if (builders.TryGetValue(name, out Action build))
            {
                build();
            }
        }

        internal static void Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            // Only WaitForSeconds delays the routine; any other yielded value, such as WaitUntil,
            // resumes it on the next frame, where Unity would keep waiting.
            float wait = coroutine.routine.Current is WaitForSeconds w ? w.seconds : 0f;
            coroutine.resumeAt = Time.time + wait;
        }

        static bool Runs(Behaviour behaviour)
        {
            return behaviour.enabled && !behaviour.gameObject.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        static void Remove(Object obj)
        {
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject gameObject = (GameObject)obj;
            gameObject.transform.SetParent(null);
            foreach (GameObject g in scene.Where(g => g.root == gameObject).ToList())
            {
                // No OnDestroy is called here, unlike Unity.
                g.destroyed = true;
                scene.Remove(g);
            }
        }

        static void Triggers()
        {
            List<Collider> colliders = Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            foreach (Collider trigger in colliders.Where(c => c.isTrigger))
            {
                // Any enabled non-trigger collider counts, with no Rigidbody needed, where Unity
                // needs one on one side.
                foreach (Collider other in colliders.Where(c => !c.isTrigger && c.gameObject != trigger.gameObject && c.Overlaps(trigger)))
                {
                    now.Add((trigger, other));
                    if (!touching.Contains((trigger, other)))
                    {
                        // Only the trigger's own object gets OnTriggerEnter, and no OnTriggerStay
                        // or OnTriggerExit is sent, where Unity sends enter to both objects.
                        foreach (MonoBehaviour behaviour in trigger.gameObject.components.OfType<MonoBehaviour>().Where(Runs).ToList())
                        {
                            Call(behaviour, "OnTriggerEnter", other);
                        }
                    }
                }
            }
            touching = now;
        }

        /// <summary>Calls a message method of any visibility, declared on the type or a base type, if there is one.</summary>
        static void Call(Component target, string method, params object[] args)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo info))
            {
                for (Type t = type; t != null && info == null; t = t.BaseType)
                {
                    info = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                }
                methods[(type, method)] = info;
            }
            try
            {
                info?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // The exception leaves Frame, where Unity would log it and go on with the other
                // behaviours.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
