// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): a headless scene that Engine runs. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj != null)
            {
                Engine.destroys.Add((obj, Engine.time + t));
            }
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The rotation argument is ignored here, unlike Unity, which gives the copy that
            // rotation.
            GameObject copy = original.Copy(null);
            copy.transform.position = position;
            return copy;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in Engine.objects.ToArray())
            {
                if (gameObject.activeInHierarchy)
                {
                    foreach (Component component in gameObject.components)
                    {
                        if (component is T t) found.Add(t);
                    }
                }
            }
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene, destroyed;
        bool active = true;

        /// <summary>inScene false keeps the object out of the scene, as a prefab.</summary>
        public GameObject(string name = "GameObject", bool inScene = true)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            this.inScene = inScene;
            if (inScene) Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            if (!value) ForEachInHierarchy(gameObject => Engine.StopCoroutines(gameObject));
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => GetComponent(typeof(T)) as T;

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        public T[] GetComponents<T>() where T : class => components.FindAll(component => component is T).ConvertAll(component => component as T).ToArray();

        public bool CompareTag(string tag) => this.tag == tag;

        public static GameObject FindWithTag(string tag)
        {
            return Engine.objects.Find(gameObject => gameObject.tag == tag && gameObject.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

        internal void ForEachInHierarchy(Action<GameObject> action)
        {
            action(this);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.ForEachInHierarchy(action);
        }

        /// <summary>An active copy with its tag, components (field values included) and children.</summary>
        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name + "(Clone)") { tag = tag };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            // In Unity an instantiated copy keeps the original's active state. In this stub the
            // top of a copy is always active, while its children keep theirs.
            copy.active = parent == null || active;
            foreach (Component component in components)
            {
                if (component is Transform) continue;
                Component clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            // On an inactive object Unity logs an error and starts nothing. This stub also starts
            // nothing, but it logs no error.
            if (gameObject.activeInHierarchy) Engine.StartCoroutine(this, routine);
        }

        /// <summary>Starts the named method's coroutine, which only StopCoroutine with the same name stops.</summary>
        public void StartCoroutine(string methodName)
        {
            IEnumerator routine = (IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
            if (gameObject.activeInHierarchy) Engine.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) => Engine.StopCoroutines(this, methodName);

        public void StopAllCoroutines() => Engine.StopCoroutines(this);

        internal override Component Clone()
        {
            MonoBehaviour clone = (MonoBehaviour)base.Clone();
            clone.started = false;
            return clone;
        }
    }

    /// <summary>Position only: a child keeps its offset from its parent; no rotation.</summary>
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => _parent;
            set
            {
                Vector3 world = position;
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
                position = world;
            }
        }

        public void SetParent(Transform parent) => this.parent = parent;

        public Vector3 position
        {
            // Unlike Unity, where the parent's rotation and scale also shape a child's world
            // position, only the parent's position is added here.
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class RectTransform : Transform
    {
    }
}
