// Stands in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform, RectTransform, coroutines and the inspector attributes):
// only what the scripts call. The frame loop that drives them is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Stubs;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null and is false in a condition, as in the engine.
        static bool Gone(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>An active copy of original with its children and components, placed at position.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : original as GameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Host.Copy(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Every copy comes out active here, even when the original is inactive; Unity's
            // Instantiate keeps whatever active state the original has.
            copy.SetActive(true);
            return (T)map[original];
        }

        /// <summary>Removed at the end of the frame, or of the frame t seconds on.</summary>
        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t)
        {
            if (obj) Host.destroys.Add((obj, Time.now + t));
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Host.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            if (value) Host.Awaken(this);
        }

        public T AddComponent<T>() where T : Component
        {
            T component;
            try { component = (T)Activator.CreateInstance(typeof(T), true); }
            catch (System.Reflection.TargetInvocationException e) { throw e.InnerException; }
            Host.SerializerDefaults(component);
            Attach(component);
            if (component is MonoBehaviour && activeInHierarchy) Host.Awaken(this);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            if (component is Transform t)
            {
                if (transform is not null)
                {
                    components.Remove(transform);
                    t.CopyPlace(transform);
                }
                transform = t;
            }
            components.Add(component);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Here or in the active children below, depth first.</summary>
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found != null) break;
                found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        public T GetComponentInParent<T>()
        {
            T found = GetComponent<T>();
            return found == null && transform.parent is not null ? transform.parent.gameObject.GetComponentInParent<T>() : found;
        }

        /// <summary>The objects active in the scene, in the order they were made.</summary>
        internal static IEnumerable<GameObject> Live() => Host.objects.Where(o => o.activeInHierarchy);

        /// <summary>
        /// The name is matched whole here: a name with slashes is not read as a path down the
        /// hierarchy, as Unity's Find reads it.
        /// </summary>
        public static GameObject Find(string name) => Live().FirstOrDefault(o => o.name == name);
        /// <summary>
        /// Any tag string is accepted here and an unmatched one gives null; Unity throws for a tag
        /// that is not defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Live().FirstOrDefault(o => o.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Live().Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field in this stub: setting it calls no OnEnable or OnDisable, as Unity's
        /// enabled property does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs routine at once up to its first yield, then on by the frame loop.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            if (coroutine.Step()) Host.coroutines.Add(coroutine);
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null));

        public void StopAllCoroutines() => Host.coroutines.RemoveAll(c => ReferenceEquals(c.owner, this));

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, due = Time.now + time, repeat = repeatRate });
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            // Parent scale is left out here, so localScale never moves a child; Unity's position
            // scales the local position by the parents' scale.
            get => parent is null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent is null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent is null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public void SetParent(Transform parent) => SetParent(parent, true);

        /// <summary>worldPositionStays keeps the world place; otherwise the local values stay.</summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 place = position;
            Quaternion turn = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
            if (worldPositionStays)
            {
                position = place;
                rotation = turn;
            }
        }

        internal void CopyPlace(Transform other)
        {
            localPosition = other.localPosition;
            localRotation = other.localRotation;
            localScale = other.localScale;
            Transform place = other.parent;
            other.SetParent(null, false);
            SetParent(place, false);
            foreach (Transform child in other.children.ToArray()) child.SetParent(this, false);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            // Unity measures this from the anchors and pivot; here it is just localPosition's x
            // and y.
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal double resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

        /// <summary>Runs to the next yield; false once the routine has ended or failed.</summary>
        internal bool Step()
        {
            try
            {
                if (!routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return false;
            }
            // WaitForSeconds resumes by Time.time; anything else resumes next frame.
            resumeAt = Time.now + (routine.Current is WaitForSeconds wait ? wait.seconds : 1e-6);
            return true;
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }
}
