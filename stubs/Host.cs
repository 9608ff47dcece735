// The host side of the engine stand-in: what Unity itself does around the scripts. It keeps the
// scene's objects, runs the frame loop (messages, physics step, coroutines, invokes, Destroy),
// makes Instantiate's copies, and gives the example and the tests their controls: run frames,
// hold keys and buttons, set axes, make sign-in fail, and reset everything between runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace Stubs
{
    public static class Host
    {
        /// <summary>The length of one frame in seconds (50 frames a second).</summary>
        public const float FrameTime = (float)FrameSeconds;
        const double FrameSeconds = 0.02;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
            internal float repeat;
        }

        /// <summary>
        /// One frame: Start where it is due, FixedUpdate, the physics step, Update, the coroutines
        /// and invokes that are due, LateUpdate, then the pending Destroys.
        /// </summary>
        public static void Frame()
        {
            Time.now += FrameSeconds * Time.timeScale;
            MonoBehaviour[] unstarted;
            while ((unstarted = Behaviours().Where(b => b.awoken && !b.started && Live(b)).ToArray()).Length > 0)
            {
                foreach (MonoBehaviour b in unstarted)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            Send("FixedUpdate");
            Physics.Step();
            Send("Update");
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!coroutines.Contains(c)) continue;
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (Time.Reached(c.resumeAt) && !c.Step()) coroutines.Remove(c);
            }
            foreach (Invocation i in invokes.ToArray())
            {
                if (!i.owner) invokes.Remove(i);
                else if (Time.Reached(i.due))
                {
                    i.due += i.repeat;
                    Call(i.owner, i.method);
                }
            }
            Send("LateUpdate");
            foreach (var d in destroys.ToArray())
            {
                if (!Time.Reached(d.due)) continue;
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
            Input.keysDown.Clear();
            Input.keysUp.Clear();
            Input.buttonsDown.Clear();
        }

        /// <summary>Runs the frames of that many seconds.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
        }

        /// <summary>Empties the scene and sets the clock, input, Social and scene index back.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray()) DestroyNow(o);
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            Time.now = 0;
            Time.timeScale = 1f;
            Input.keys.Clear();
            Input.buttons.Clear();
            Input.axes.Clear();
            Physics.touching.Clear();
            Social.Clear();
            SceneManager.activeScene = 0;
        }

        public static void Press(KeyCode key)
        {
            if (Input.keys.Add(key)) Input.keysDown.Add(key);
        }

        public static void Release(KeyCode key)
        {
            if (Input.keys.Remove(key)) Input.keysUp.Add(key);
        }

        public static void PressButton(string name)
        {
            if (Input.buttons.Add(name)) Input.buttonsDown.Add(name);
        }

        public static void ReleaseButton(string name) => Input.buttons.Remove(name);

        public static void SetAxis(string name, float value) => Input.axes[name] = value;

        /// <summary>While true, the device has no account and Social's sign-in fails.</summary>
        public static bool NoAccount { get => Social.noAccount; set => Social.noAccount = value; }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        static MonoBehaviour[] Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

        /// <summary>Sends a message to the live behaviours, those that have started or all.</summary>
        internal static void Send(string message, bool startedOnly = true, object arg = null)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if ((b.started || !startedOnly) && Live(b)) Call(b, message, arg);
            }
        }

        internal static void SendTo(GameObject target, string message, object arg)
        {
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToArray())
            {
                if (Live(b)) Call(b, message, arg);
            }
        }

        /// <summary>Calls a message by name, public or private; an exception is written out.</summary>
        internal static void Call(MonoBehaviour b, string name, object arg = null)
        {
            MethodInfo method = Method(b.GetType(), name);
            if (method == null) return;
            try
            {
                method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethod(name, any);
            }
            return methods[(type, name)] = found;
        }

        /// <summary>Awake, once, on each behaviour of go and its children that is now active.</summary>
        internal static void Awaken(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (b.awoken) continue;
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (Transform child in go.transform.children.ToArray()) Awaken(child.gameObject);
        }

        /// <summary>As the engine's serializer leaves them: public strings "", public arrays empty.</summary>
        internal static void SerializerDefaults(Component component)
        {
            foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(component) != null) continue;
                if (f.FieldType == typeof(string)) f.SetValue(component, "");
                else if (f.FieldType.IsArray) f.SetValue(component, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            }
        }

        /// <summary>
        /// Copies source and its children under parent, the root inactive; map pairs each original
        /// object with its copy, so that the copied references inside the copy point into it.
        /// </summary>
        internal static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, active = parent is not null && source.active };
            if (source.transform is RectTransform) copy.AddComponent<RectTransform>();
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(c => c is not Transform))
            {
                var twin = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(twin);
                map[c] = twin;
            }
            foreach (Transform child in source.transform.children) Copy(child.gameObject, copy.transform, map);
            if (parent is not null) return copy;
            const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            foreach (var (from, to) in map.Where(p => p.Key is Component and not Transform).ToArray())
            {
                for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(any).Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))))
                    {
                        f.SetValue(to, Remap(f.GetValue(from), map));
                    }
                }
            }
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object twin)) return twin;
            if (value is not Array array) return value;
            var copy = (Array)array.Clone();
            for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
            return copy;
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                go.transform.SetParent(null, false);
                foreach (Component c in go.components) c.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
            obj.destroyed = true;
        }
    }
}
