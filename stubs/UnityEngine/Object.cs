// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, ScriptableObject): enough of the engine for the game's scripts to run headless.
// Messages (Awake, Start, Update, OnGUI, OnApplicationQuit) are found by name on the most derived
// class that declares them and invoked through that method, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string m_Name;
        internal bool destroyed;

        public string name
        {
            get { return this is Component c ? c.gameObject.m_Name : m_Name; }
            set { if (this is Component c) c.gameObject.m_Name = value; else m_Name = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Cloner.Instantiate(original, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Cloner.Instantiate(original, position, rotation);
        }

        /// <summary>Takes effect at the end of the frame once the delay has passed.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj != null) Scene.ScheduleDestroy(obj, t);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal RectTransform m_Transform;
        internal bool m_Active = true;
        internal bool inScene;
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool addToScene)
        {
            this.name = name;
            m_Transform = new RectTransform();
            Attach(m_Transform);
            if (addToScene)
            {
                inScene = true;
                Scene.roots.Add(this);
            }
        }

        public Transform transform { get { return m_Transform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return m_Active; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_Active || destroyed) return false;
                var parent = m_Transform.parent;
                return parent == null ? inScene : parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            // Deactivating an object sends no message in this stub, unlike Unity, which calls
            // OnDisable on its active behaviours; only turning an object on leads anywhere,
            // through Scene.AwakeHierarchy.
            if (m_Active == value) return;
            m_Active = value;
            if (value && activeInHierarchy) Scene.AwakeHierarchy(this);
        }

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            components.Add(c);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t && !c.destroyed) return t;
            return default(T);
        }

        internal Component GetComponent(Type type)
        {
            foreach (var c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (inScene) Scene.Register(c);
            if (activeInHierarchy) Scene.Awake(c);
            return c;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }

        public Transform transform { get { return m_GameObject.m_Transform; } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// In this stub this is a plain field, so setting it sends neither OnEnable nor OnDisable,
        /// unlike Unity, where enabled is a property that triggers those messages.
        /// </summary>
        public bool enabled = true;
    }

    public class ScriptableObject : Object
    {
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal float resumeAt;
        internal bool atEndOfFrame;
        internal int steppedFrame = -1;
        internal bool done;

        /// <summary>Runs the routine to its next yield; false once it has finished.</summary>
        internal void Step()
        {
            steppedFrame = Scene.frame;
            atEndOfFrame = false;
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { done = true; return; }
            var current = routine.Current;
            if (current is WaitForSeconds w) resumeAt = Time.time + w.seconds;
            else if (current is WaitForEndOfFrame) atEndOfFrame = true;
            else resumeAt = Time.time;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal readonly List<Invocation> invocations = new List<Invocation>();

        internal sealed class Invocation
        {
            public string method;
            public float time;
            public float repeat;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { routine = routine, owner = this };
            Scene.coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.done = true;
        }

        public void Invoke(string methodName, float time)
        {
            invocations.Add(new Invocation { method = methodName, time = Time.time + time, repeat = -1 });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invocations.Add(new Invocation { method = methodName, time = Time.time + time, repeat = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            invocations.RemoveAll(i => i.method == methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal void RunInvocations()
        {
            foreach (var inv in invocations.ToArray())
            {
                if (destroyed || !invocations.Contains(inv) || inv.time > Time.time + 1e-4f) continue;
                if (inv.repeat > 0) inv.time += inv.repeat;
                else invocations.Remove(inv);
                Messages.Call(this, Messages.Find(GetType(), inv.method));
            }
        }
    }

    /// <summary>Finds and calls the engine messages by name.</summary>
    internal static class Messages
    {
        private static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

        public static MethodInfo Find(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out var found)) return found;
            MethodInfo method = null;
            for (var t = type; t != null && method == null && t != typeof(Component); t = t.BaseType)
                method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            cache[(type, name)] = method;
            return method;
        }

        public static void Send(Component c, string name)
        {
            Call(c, Find(c.GetType(), name));
        }

        public static void Call(Component c, MethodInfo method)
        {
            if (method == null) return;
            try { method.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
        public string menuName;
        public int order;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The required type is dropped in this stub and AddComponent adds nothing for it, unlike
        /// Unity, which adds the required component along with the one that names it.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }
}
