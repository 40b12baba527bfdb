// Stand-in for Unity's UnityEngine core (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): a plain object model that Host runs frame by frame. No rendering, no editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }

        // A destroyed object compares equal to null and is false as a bool, as in Unity.
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
            => Host.Instantiate(original, position, rotation);
        public static void Destroy(Object obj, float t = 0)
        {
            // Only GameObjects are scheduled. Destroying a component does nothing in this stub,
            // unlike Unity, which removes it.
            if (obj is GameObject go) Host.destroys.Add((Time.time + t, go));
        }
        public static T FindObjectOfType<T>() where T : Object
            => Host.Live<T>().FirstOrDefault();

        internal Object Copy() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset;
        /// <summary>
        /// Any string is accepted here, whereas Unity throws when a tag is not defined in its tag
        /// manager.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Host.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal GameObject Root => transform.parent == null ? this : transform.parent.gameObject.Root;
        // Live: part of the loaded scene (not a prefab), not destroyed and active with its parents.
        internal bool Live => !destroyed && !Root.asset && activeInHierarchy;
        internal IEnumerable<GameObject> Subtree()
            => new[] { this }.Concat(transform.children.ToList().SelectMany(c => c.gameObject.Subtree()));

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public void SetActive(bool value)
        {
            if (value != activeSelf) Host.ChangeLive(this, () => activeSelf = value);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            if (Live && !Host.loading) Host.Wake(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>()
            => Subtree().Where(g => g == this || g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        public bool CompareTag(string tag) => this.tag == tag;

        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (var c in components.OfType<MonoBehaviour>().ToList())
                received |= Host.Send(c, methodName, value);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// This matches the whole name only, whereas Unity's Find also treats a name containing '/'
        /// as a hierarchy path.
        /// </summary>
        public static GameObject Find(string name) => Host.LiveObjects().FirstOrDefault(g => g.name == name);
        public static GameObject FindWithTag(string tag) => Host.LiveObjects().FirstOrDefault(g => g.CompareTag(tag));
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.LiveObjects().Where(g => g.CompareTag(tag)).ToArray();
    }

    public class Component : Object
    {
        internal bool awoken;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool started, enableSent;
        public bool enabled
        {
            get => isEnabled;
            set
            {
                isEnabled = value;
                if (awoken && gameObject.Live && !Host.loading) Host.SendEnable(this, value);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// This returns nothing, whereas Unity's StartCoroutine returns a Coroutine that
        /// StopCoroutine can take.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
        public void InvokeRepeating(string methodName, float time, float repeatRate)
            => Host.repeats.Add(new Host.Repeat { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        internal Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        // A child's position follows its parent's (parent rotation and scale are not applied).
        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set => Host.ChangeLive(gameObject, () =>
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            });
        }

        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped here, whereas in Unity it labels fields in the inspector.
        /// </summary>
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
