// Stand-in for the Unity engine, not the engine itself: game objects, components, behaviours and
// transforms, only as far as the game's scripts and a host that builds a scene in code need them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // `if (!obj)` is false for null, as in the engine.
        public static implicit operator bool(Object obj) => obj != null;

        public override string ToString() => name + " (" + GetType().FullName + ")";
    }

    public sealed class GameObject : Object
    {
        // Every object of the scene, in the order it was made; Engine.NewScene empties it.
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy)
            {
                ActiveChanged(value);
            }
        }

        void ActiveChanged(bool active)
        {
            foreach (var component in components)
            {
                if (!(component is Behaviour behaviour) || behaviour.enabled)
                {
                    component.ActiveChanged(active);
                }
            }
            foreach (var child in transform.children)
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.ActiveChanged(active);
                }
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            // Unlike Unity, adding a component sends no Awake or OnEnable. A script's first
            // message is Start, in the next Frame.
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public static GameObject Find(string name) => all.Find(g => g.name == name && g.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.tag == tag;

        // Told when the component starts or stops being enabled on an active object.
        internal virtual void ActiveChanged(bool active) { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;
                if (gameObject.activeInHierarchy)
                {
                    ActiveChanged(value);
                }
            }
        }

        public bool isActiveAndEnabled => isEnabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal bool started;

        /// <summary>
        /// Unlike Unity, this returns no Coroutine, and coroutines here keep running when their
        /// object is deactivated.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);

        public void StartCoroutine(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, Members);
            Engine.Run((IEnumerator)Call(method, method.GetParameters().Length == 0 ? null : new[] { value }), this, methodName);
        }

        public void StopCoroutine(string methodName) => Engine.Stop(this, methodName);

        public static void print(object message) => Debug.Log(message);

        // Start, Update and the trigger messages are private in the scripts: the engine finds them by name.
        internal void Send(string methodName, params object[] args)
        {
            var method = GetType().GetMethod(methodName, Members);
            if (method != null)
            {
                Call(method, args);
            }
        }

        object Call(MethodInfo method, object[] args) => method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        // Setting the parent keeps the local position and rotation.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                // Unity's parent setter keeps the world position. This one keeps the local
                // position, so a child moves along with its new parent.
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;
        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
    }
}
