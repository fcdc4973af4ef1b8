// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour and coroutines), so that the game's scripts run here without the engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>A deep copy of a GameObject, named original.name + "(Clone)", placed under parent.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // Only a GameObject can be copied here: any other original fails the cast, where Unity
            // also copies a component together with its object.
            GameObject copy = ((GameObject)(Object)original).Clone(parent);
            copy.name = original.name + "(Clone)";
            return (T)(Object)copy;
        }

        /// <summary>Removes a GameObject or a component at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // Object has no == overload here, so a destroyed object stays non-null, unlike Unity,
            // where it compares equal to null.
            if (obj != null)
            {
                Host.destroyQueue.Add(obj);
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab, destroyed;
        bool active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.scene.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal GameObject root => transform.parent == null ? this : transform.parent.gameObject.root;

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Compares whole names, so "a/b" is looked for as one name, while Unity reads a '/' in the
        /// argument as a path through parents.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Host.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        /// <summary>
        /// An undefined tag just gives null here; Unity throws a UnityException for a tag not
        /// defined in its tag list.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Host.Live().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, layer = layer, active = active };
            foreach (Component component in components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone keeps every reference as it was, so a copied script still points
                // at the original's objects; Unity redirects references inside the copied
                // hierarchy.
                Component c = component.Copy();
                c.gameObject = copy;
                copy.components.Add(c);
            }
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.SetParent(parent, false);
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value);
        }

        public Vector3 position
        {
            // No scale enters here, unlike Unity, whose world position also applies each parent's
            // scale.
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        /// <summary>With worldPositionStays the object keeps its place in the world, else its local offset.</summary>
        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;

        internal override Component Copy()
        {
            Behaviour copy = (Behaviour)base.Copy();
            copy.started = false;
            return copy;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine at once up to its first yield; the frame loop resumes it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(coroutine);
            Host.Resume(coroutine);
            return coroutine;
        }

        /// <summary>Starts the named coroutine method of this behaviour; only this form can be stopped by name.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            IEnumerator routine = (IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
            Coroutine coroutine = StartCoroutine(routine);
            coroutine.methodName = methodName;
            return coroutine;
        }

        /// <summary>Stops every coroutine of this behaviour that was started by this name.</summary>
        public void StopCoroutine(string methodName)
        {
            Host.coroutines.RemoveAll(c => c.owner == this && c.methodName == methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal float resumeAt;
    }

    public class YieldInstruction
    {
    }

    /// <summary>Waits scaled time: with Time.timeScale 0 it never ends.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
