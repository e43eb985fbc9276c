// Stand-in for the Unity engine (UnityEngine.dll): objects, components and transforms, with only
// the members the game's scripts call. Not Unity's code; it does the plain thing Unity does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal virtual bool Alive => true;

        // Like Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || !a.Alive, bNull = b is null || !b.Alive;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();
    }

    public sealed class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public int layer;
        bool active = true;
        internal bool destroyed;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        internal override bool Alive => !destroyed;
        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform replacement)
            {
                // Adding a RectTransform replaces the object's Transform, as in Unity.
                Transform old = transform;
                replacement.position = old.position;
                replacement.rotation = old.rotation;
                replacement.parent = old.parent;
                old.parent = null;
                components[0] = replacement;
            }
            else
            {
                components.Add(component);
            }
            return component;
        }

        public void SendMessage(string methodName, object value = null)
        {
            // Engine.Call runs for every component because it sits left of ||; with no receiver
            // this stub throws MissingMethodException, where Unity logs an error and carries on.
            if (!components.Aggregate(false, (found, c) => Engine.Call(c, methodName, value) || found))
                throw new MissingMethodException("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// The whole name is matched, so "Parent/Child" finds only an object named exactly that,
        /// while Unity reads the slash as a hierarchy path.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
        public override string ToString() => name;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool Alive => gameObject is not null && !gameObject.destroyed;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public override string ToString() => gameObject.name + " (" + GetType().Name + ")";
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Schedule(this, methodName, time, repeatRate);
        public void CancelInvoke(string methodName) => Engine.Cancel(this, methodName);
    }

    public class Transform : Component
    {
        Vector3 localPosition;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        // Positions are kept in world space; moving a transform carries its children along.
        public Vector3 position
        {
            get => localPosition;
            set
            {
                Vector3 moved = value - localPosition;
                localPosition = value;
                foreach (Transform child in children) child.position += moved;
            }
        }
        /// <summary>
        /// Setting rotation leaves child transforms where they are, while Unity swings children
        /// around with their parent.
        /// </summary>
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 eulerAngles => rotation.eulerAngles;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
